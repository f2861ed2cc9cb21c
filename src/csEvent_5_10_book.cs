/*
 * Runs a book that can give item_5_10_cutter. While ItemEnableGetState reports the cutter,
 * clicking plays a sound and shows two pages targeting this object. Closing them offers a take
 * option, and choosing "0" updates the cutter through AddItemCount and SetItemDiable, then shows a
 * message. Otherwise only the first page is shown, with no target, so nothing follows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_5_10_book : MonoBehaviour
{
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
		bool hasCuter = mInfoController.ItemEnableGetState("item_5_10_cutter");
		if (hasCuter == true)
		{
			AudioController.Play("sound_0_20_hint_diary");
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_5_10_type_6"));
			resultList.Add(LO.String("event_script_5_10_type_7"));
			mPlayController.ShowUserMessagePopup(resultList, gameObject);
		}
		else
		{
			mPlayController.ShowMessagePopup(LO.String("event_script_5_10_type_6"));
		}
	}

	public void ItemUseForTileObject(string _key)
	{
	}

	public void MessagePopupClose()
	{
		bool hasCuter = mInfoController.ItemEnableGetState("item_5_10_cutter");
		// The state is checked again on close. A popup opened elsewhere with this target still
		// shows the choice only while the cutter state is true.
		if (hasCuter == true)
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_object_item_get"));
			resultList.Add(LO.String("event_object_nothing_special"));
			mPlayController.ShowActionPopup(resultList, gameObject);
		}
	}

	public void PopupSelectResult(string _selectIndex)
	{
		// Only index "0" acts. The second option, "nothing special", just closes.
		if (_selectIndex == "0")
		{
			mInfoController.AddItemCount("item_5_10_cutter", "1");
			mInfoController.SetItemDiable("item_5_10_cutter");
			mPlayController.ShowMessagePopup(LO.String("event_script_5_10_type_8"));
		}
	}
}
