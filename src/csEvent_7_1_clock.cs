/*
 * When this tile event fires, it opens the save list in "SAVE" mode unless the
 * Event_7_MonsterDangerMode flag is "Y", in which case nothing happens. Start finds the object
 * named PlayGameController and takes the save controller from its csPlayGameController, so that
 * object and component must exist before the event runs.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csEvent_7_1_clock : MonoBehaviour {
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csSaveLoadController mSaveController;
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mSaveController = mPlayController.mSaveLoadController;
	}

	public void StartCustomEvent(string _option)
	{
		string currentDangerMode = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		if(currentDangerMode == "Y")
		{
			
		}
		else
		{
			mSaveController.ShowSaveDataList("SAVE");
		}
	}
}
