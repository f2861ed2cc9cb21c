/*
 * Hosts the hammer assembly. Clicking shows one of two messages depending on ItemEnableGetState
 * for item_4_9_hammer. Using item_4_4_hammer_handle removes one handle, updates the hammer through
 * AddItemCount and SetItemDiable, hides mShineObject and shows a message. Closing that message
 * calls mTileController.StartStoneDrop.
 */
using UnityEngine;
using System;

public class csEvent_4_9_hammer : MonoBehaviour
{
	public csEventTileMap_4_9 mTileController;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public GameObject mShineObject;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
		bool hasHammer = mInfoController.ItemEnableGetState("item_4_9_hammer");
		if (hasHammer == true)
		{
			// Neither click message passes gameObject, so neither of them reaches
			// MessagePopupClose.
			mPlayController.ShowMessagePopup(LO.String("event_script_4_9_type_1"));
		}
		else
		{
			mPlayController.ShowMessagePopup(LO.String("event_script_4_2_type_2"));
		}
	}
	
	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_4_4_hammer_handle")
		{
			mInfoController.SubItemCount("item_4_4_hammer_handle", "1");
			mInfoController.AddItemCount("item_4_9_hammer", "1");
			mInfoController.SetItemDiable("item_4_9_hammer");
			// Among the popups opened here, only this one targets gameObject. That makes it the
			// only one whose close starts the stone drop.
			mPlayController.ShowMessagePopup(LO.String("event_script_4_9_type_2"), gameObject);
			mShineObject.SetActive(false);
		}
	}
	
	public void MessagePopupClose()
	{
		mTileController.StartStoneDrop();
	}
	
	public void PopupSelectResult(string _selectIndex)
	{

	}
}
