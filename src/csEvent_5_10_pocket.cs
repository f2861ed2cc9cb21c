/*
 * Runs a sack that reacts to the cutter. Clicking plays a sound and shows a message with no
 * target. Using item_5_10_cutter plays a cutting sound, removes one cutter and shows two pages
 * targeting this object. Closing those pages makes mTileController create the monster.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_5_10_pocket : MonoBehaviour
{
	public csEventTileMap_5_10 mTileController;
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
		AudioController.Play("sound_5_78_rice_bag");
		mPlayController.ShowMessagePopup(LO.String("event_script_4_2_type_18"));
	}

	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_5_10_cutter")
		{
			AudioController.Play("sound_1_43_cutting");
			// One cutter is removed each time it is used here. No stored flag stops a second cut
			// while the item is still held.
			mInfoController.SubItemCount("item_5_10_cutter", "1");
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_5_10_type_9"));
			resultList.Add(LO.String("event_script_5_10_type_10"));
			mPlayController.ShowUserMessagePopup(resultList, gameObject);
		}
	}

	public void MessagePopupClose()
	{
		// Only the cutter popup targets this object, so the monster appears only after the cut
		// message closes.
		mTileController.CreateMonster();
	}

	public void PopupSelectResult(string _selectIndex)
	{
	}
}
