using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs a book with a staged choice flow. The popups are chained by close tags: "READ" shows a read
/// option. Choosing it shows eight pages, plus a ninth page and the "HAVE" tag when the
/// item_5_15_clockwork state is true. "HAVE" offers a take option. Taking it updates the clockwork
/// through AddItemCount and SetItemDiable and shows a message tagged "EFFECT_SOUND", whose close
/// calls mTileController.DorocyDrop.
/// </summary>
public class csEvent_5_15_book : MonoBehaviour
{
	public csEventTileMap_5_15 mTileController;
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	/// <summary>
	/// PopupSelectResult receives only an index, so this field records which action popup is open:
	/// "1" means read and "2" means take.
	/// </summary>
	public string mStateRead = "1";

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
		mPlayController.ShowMessagePopup(LO.String("event_script_5_15_type_5"), gameObject, "READ");
	}

	public void ItemUseForTileObject(string _key)
	{
	}

	public void MessagePopupClose()
	{
	}

	public void MessagePopupCloseTag(string _tag)
	{
		if (_tag == "READ")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_4_2_type_8"));
			resultList.Add(LO.String("event_object_nothing_special"));
			mPlayController.ShowActionPopup(resultList, gameObject);
			// The stage is stored so that index "0" from this popup means read.
			mStateRead = "1";
		}
		else if (_tag == "HAVE")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_object_item_get"));
			resultList.Add(LO.String("event_object_nothing_special"));
			mPlayController.ShowActionPopup(resultList, gameObject);
			// The stage is switched to "2" so the next index "0" gives the clockwork instead of
			// re-reading.
			mStateRead = "2";
		}
		else if (_tag == "EFFECT_SOUND")
		{
			mTileController.DorocyDrop();
		}
	}

	public void PopupSelectResult(string _selectIndex)
	{
		if (_selectIndex == "0")
		{
			if (mStateRead == "1")
			{
				List<string> resultList = new List<string> ();
				resultList.Add(LO.String("event_script_5_15_type_6"));
				resultList.Add(LO.String("event_script_5_15_type_7"));
				resultList.Add(LO.String("event_script_5_15_type_8"));
				resultList.Add(LO.String("event_script_5_15_type_9"));
				resultList.Add(LO.String("event_script_5_15_type_10"));
				resultList.Add(LO.String("event_script_5_15_type_11"));
				resultList.Add(LO.String("event_script_5_15_type_12"));
				resultList.Add(LO.String("event_script_5_15_type_13"));

				bool hasItem = mInfoController.ItemEnableGetState("item_5_15_clockwork");
				// Only with the ninth page does the story carry "HAVE". Without it, no tag is
				// passed, so no take option follows.
				if (hasItem == true)
				{
					resultList.Add(LO.String("event_script_5_15_type_14"));
					mPlayController.ShowUserMessagePopup(resultList, gameObject, "HAVE");
				}
				else
				{
					mPlayController.ShowUserMessagePopup(resultList, gameObject);
				}
			}
			else if (mStateRead == "2")
			{
				mInfoController.AddItemCount("item_5_15_clockwork", "1");
				mInfoController.SetItemDiable("item_5_15_clockwork");

				// This message is the last step: its "EFFECT_SOUND" tag routes its close to
				// DorocyDrop.
				mPlayController.ShowMessagePopup(LO.String("event_script_5_15_type_15"), gameObject, "EFFECT_SOUND");
			}
		}
	}
}
