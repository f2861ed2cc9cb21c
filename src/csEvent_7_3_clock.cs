/*
 * Handles this clock tile's events. StartCustomEvent opens the save list unless
 * Event_7_MonsterDangerMode is "Y". Using item_6_5_clock_hands on the tile sets
 * Event_Ending_TrueType2 to "Y" and removes one of those items from the inventory. References come
 * from the object named PlayGameController in Start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csEvent_7_3_clock : MonoBehaviour {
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
	
	public void ItemUseForTileObject(string _key)
	{
		// Any other item key is ignored, so the flag and the item count change only for this item.
		if(_key == "item_6_5_clock_hands")
		{
			mInfoController.SetStringData("Event_Ending_TrueType2","Y");
			mInfoController.SubItemCount("item_6_5_clock_hands","1");
		}
		
	}
	
	public void MessagePopupClose()
	{
		
	}
	
	public void PopupSelectResult(string _selectIndex)
	{
		
	}
}
