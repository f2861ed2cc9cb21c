using UnityEngine;

/// <summary>
/// Forwards two notifications to the 5_10 tile controller's DEVIL_FirstAnimationDone and
/// DEVIL_SecondAnimationDone.
/// </summary>
public class csEvent_5_10_devil : MonoBehaviour
{
	public csEventTileMap_5_10 mTileController;

	void Start ()
	{

	}
	
	void Update ()
	{

	}
	
	public void FirstAnimationDone()
	{
		mTileController.DEVIL_FirstAnimationDone();
	}
	
	public void SecondAnimationDone()
	{
		mTileController.DEVIL_SecondAnimationDone();
	}
}
