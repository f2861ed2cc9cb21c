/*
 * Forwards five parameterless methods to mTileController.StoneDrop with the ids "1" to "5", one
 * method per id.
 */
using UnityEngine;

public class csEvent_4_9_stoneListener : MonoBehaviour
{
	public csEventTileMap_4_9 mTileController;

	void Start ()
	{

	}
	
	void Update ()
	{
	}

	public void StoneDrop1()
	{
		mTileController.StoneDrop("1");
	}

	public void StoneDrop2()
	{
		mTileController.StoneDrop("2");
	}

	public void StoneDrop3()
	{
		mTileController.StoneDrop("3");
	}

	public void StoneDrop4()
	{
		mTileController.StoneDrop("4");
	}

	public void StoneDrop5()
	{
		mTileController.StoneDrop("5");
	}
}
