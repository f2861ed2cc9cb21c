/*
 * Handles the heater tile's events. Touching it plays a fireplace sound and shows a message popup
 * with no listener. Using item_7_1_pocket_watch on it plays two sounds, sets Event_7_MonsterKill
 * to "Y", then calls MonsterKill on the tile map. mTileController is not set in Start, so it must
 * be assigned on the component.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csEvent_7_4_heater : MonoBehaviour {
	public csEventTileMap_7_4 mTileController;
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
		AudioController.Play("sound_1_79_fireplaces");
		mPlayController.ShowMessagePopup(LO.String("event_script_7_4_type_1"),null,string.Empty);
	}
	
	public void ItemUseForTileObject(string _key)
	{
		if(_key == "item_7_1_pocket_watch")
		{
			AudioController.Play("sound_7_20_burn");
			AudioController.Play("sound_0_17_door_lock_open",100,1f,0f);
			mInfoController.SetStringData("Event_7_MonsterKill","Y");
			mTileController.MonsterKill();
		}
	}
	
	
	public void MessagePopupClose()
	{
		
	}
	
	public void PopupSelectResult(string _selectIndex)
	{
		
	}
}
