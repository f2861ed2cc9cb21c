using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs one selectable item on the 5_14 tile. Selection state is kept by mTileController under
/// mCurrentItemKey. Clicking shows mItemName, and its close offers a toggle option whose label
/// depends on IsItemSelected. Choosing "0" toggles the selection, and RefreshItem shows or hides
/// the top and bottom objects to match.
/// </summary>
public class csEvent_5_14_item : MonoBehaviour
{
	public csEventTileMap_5_14 mTileController;

	/// <summary>
	/// mCurrentItemKey is the selection key sent to the tile controller, while mItemName is the
	/// localization key for the click message.
	/// </summary>
	public string mCurrentItemKey = string.Empty;
	public string mItemName = string.Empty;
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	/// <summary>
	/// Both display objects are optional. RefreshItem skips either one when it is null.
	/// </summary>
	public GameObject mObjectItemTop;
	public GameObject mObjectItemBottom;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		// Calling RefreshItem here matches the visuals to the controller's selection on load, so
		// mTileController must already be assigned.
		RefreshItem();
	}
	
	public void StartCustomEvent(string _option)
	{
		mPlayController.ShowMessagePopup(LO.String(mItemName), gameObject);
	}

	public void ItemUseForTileObject(string _key)
	{
	}

	public void MessagePopupClose()
	{
		bool tempSelected = mTileController.IsItemSelected(mCurrentItemKey);
		List<string> resultList = new List<string> ();
		// The option label follows the current state: type_2 when the item is already selected,
		// type_3 otherwise.
		if (tempSelected == true)
		{
			resultList.Add(LO.String("event_script_5_14_type_2"));
		}
		else
		{
			resultList.Add(LO.String("event_script_5_14_type_3"));
		}

		resultList.Add(LO.String("event_object_nothing_special"));
		mPlayController.ShowActionPopup(resultList, gameObject);
	}

	public void PopupSelectResult(string _selectIndex)
	{
		if (_selectIndex == "0")
		{
			AudioController.Play("sound_1_58_bright");
			// The state is read again at selection time. If the item was selected, it is removed;
			// if not, it is added.
			bool tempSelected = mTileController.IsItemSelected(mCurrentItemKey);
			if (tempSelected == true)
			{
				mTileController.DisableSelectItem(mCurrentItemKey);
			}
			else
			{
				mTileController.AddSelectItem(mCurrentItemKey);
			}
		}
		// RefreshItem runs after every result, including "nothing special", so the visuals always
		// track the controller.
		RefreshItem();
	}

	public void RefreshItem()
	{
		bool tempSelected = mTileController.IsItemSelected(mCurrentItemKey);
		if (mObjectItemTop != null)
		{
			mObjectItemTop.SetActive(tempSelected);
		}
		if (mObjectItemBottom != null)
		{
			mObjectItemBottom.SetActive(tempSelected);
		}
	}
}
