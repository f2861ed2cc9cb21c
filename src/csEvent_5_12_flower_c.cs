using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs the third flower in the pollen chain. Clicking plays a flower sound and shows a
/// description. Using item_5_12_pollen_c shows two pages, removes one pollen_c, adds pollen_d and
/// calls SetItemDiable on pollen_d, which the fourth flower accepts.
/// </summary>
public class csEvent_5_12_flower_c : MonoBehaviour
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
		AudioController.Play("sound_5_72_flower");
		string message = LO.String("event_script_5_12_type_7");
		mPlayController.ShowMessagePopup(message);
	}

	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_5_12_pollen_c")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_5_12_type_8"));
			resultList.Add(LO.String("event_script_5_12_type_9"));
			// The popup targets this object, but MessagePopupClose is empty, so nothing chains
			// after it.
			mPlayController.ShowUserMessagePopup(resultList, gameObject);
			// Same swap as the earlier flowers: pollen_c is removed and pollen_d is added.
			mInfoController.SubItemCount("item_5_12_pollen_c", "1");
			mInfoController.AddItemCount("item_5_12_pollen_d", "1");
			mInfoController.SetItemDiable("item_5_12_pollen_d");
		}
	}

	public void MessagePopupClose()
	{

	}

	public void PopupSelectResult(string _selectIndex)
	{

	}
}
