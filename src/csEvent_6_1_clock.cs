/*
 * Acts as a save point on floor 6: inspecting opens the save-data list in "SAVE" mode, except
 * while Event_Floor_6_DangerMode is "Y", when nothing happens. The save controller is taken from
 * csPlayGameController in Start.
 */
using UnityEngine;

public class csEvent_6_1_clock : MonoBehaviour
{
	public csEventTileMap_6_5 mTileController;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csSaveLoadController mSaveController;

	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mSaveController = mPlayController.mSaveLoadController;
	}

	public void StartCustomEvent( string _option )
	{
		string _dangerMode = mInfoController.GetStringData( "Event_Floor_6_DangerMode" );
		if( _dangerMode != "Y" )
		{
			mSaveController.ShowSaveDataList( "SAVE" );
		}
	}
}
