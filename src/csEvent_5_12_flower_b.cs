using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs the second flower in the pollen chain. Clicking shows a description. Using
/// item_5_12_pollen_b shows two pages, removes one pollen_b, adds pollen_c and calls SetItemDiable
/// on pollen_c, which the third flower accepts.
/// </summary>
public class csEvent_5_12_flower_b : MonoBehaviour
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
		string message = LO.String("event_script_5_12_type_4");
		mPlayController.ShowMessagePopup(message);
	}

	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_5_12_pollen_b")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_5_12_type_5"));
			resultList.Add(LO.String("event_script_5_12_type_6"));
			// The popup targets this object, but MessagePopupClose is empty, so closing it ends
			// the step.
			mPlayController.ShowUserMessagePopup(resultList, gameObject);
			// The used pollen is swapped for the next stage in one step: pollen_b is removed and
			// pollen_c is added.
			mInfoController.SubItemCount("item_5_12_pollen_b", "1");
			mInfoController.AddItemCount("item_5_12_pollen_c", "1");
			mInfoController.SetItemDiable("item_5_12_pollen_c");
		}
	}

	public void MessagePopupClose()
	{

	}

	public void PopupSelectResult(string _selectIndex)
	{

	}
}
