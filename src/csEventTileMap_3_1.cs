/*
 * Plays the floor-three BGM when the map starts and again when SettingDoneListener is called.
 */
using UnityEngine;

public class csEventTileMap_3_1 : MonoBehaviour 
{

	void Start() 
	{
		csBGMManager.GetInstance().PlayBGM("BGM_floor_3");

	}

	public void SettingDoneListener()
	{
		csBGMManager.GetInstance().PlayBGM("BGM_floor_3");
	}
	
	void Update () 
	{

	}
}
