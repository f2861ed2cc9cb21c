using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs the first flower in the pollen chain. Clicking shows a description. Using
/// item_5_12_pollen_a shows two pages, removes one pollen_a, adds pollen_b and calls SetItemDiable
/// on pollen_b. The next flower script then accepts pollen_b.
/// </summary>
public class csEvent_5_12_flower_a : MonoBehaviour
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
		string message = LO.String("event_script_5_12_type_1");
		mPlayController.ShowMessagePopup(message);
	}

	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_5_12_pollen_a")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_5_12_type_2"));
			resultList.Add(LO.String("event_script_5_12_type_3"));
			// The popup opens before the counts change, and the item updates run right after in
			// the same call.
			mPlayController.ShowUserMessagePopup(resultList, gameObject);
			// Removing the used pollen and adding the next one together keeps one step of the
			// chain held at a time: a goes in, b comes out.
			mInfoController.SubItemCount("item_5_12_pollen_a", "1");
			mInfoController.AddItemCount("item_5_12_pollen_b", "1");
			mInfoController.SetItemDiable("item_5_12_pollen_b");
		}
	}

	public void MessagePopupClose()
	{

	}

	public void PopupSelectResult(string _selectIndex)
	{

	}
}
