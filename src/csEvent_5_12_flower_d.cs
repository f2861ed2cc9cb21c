using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs the last flower in the pollen chain. Using item_5_12_pollen_d shows one page, sets
/// Event_5_12_is_done to "Y" and removes the pollen without giving a new item. The tree script
/// reads that flag.
/// </summary>
public class csEvent_5_12_flower_d : MonoBehaviour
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
		string message = LO.String("event_script_5_12_type_10");
		mPlayController.ShowMessagePopup(message);
	}

	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_5_12_pollen_d")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_5_12_type_11"));
			mPlayController.ShowUserMessagePopup(resultList, gameObject);
			// The tree script looks for exactly "Y" under this key to choose its finished message
			// and its monster-wait flag.
			mInfoController.SetStringData("Event_5_12_is_done", "Y");
			mInfoController.SubItemCount("item_5_12_pollen_d", "1");
		}
	}

	public void MessagePopupClose()
	{

	}

	public void PopupSelectResult(string _selectIndex)
	{

	}
}
