/*
 * Runs a drawer that can give item_5_11_plastic_bag. Clicking plays a drawer sound. If
 * ItemEnableGetState reports the bag, a targeted message is shown, and its close offers a take
 * option. Choosing "0" updates the bag through AddItemCount and SetItemDiable and shows a message
 * tagged "Finish". The close of that tagged message makes mTileController show the window monster.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_5_11_memo : MonoBehaviour
{
	public csEventTileMap_5_11 mTileController;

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
		AudioController.Play("sound_4_88_drawer");

		bool hasBag = mInfoController.ItemEnableGetState("item_5_11_plastic_bag");
		if (hasBag == true)
		{
			mPlayController.ShowMessagePopup(LO.String("event_script_5_11_type_5"), gameObject);
		}
		else
		{
			// This message has no target, so no take option follows when the bag state is false.
			mPlayController.ShowMessagePopup(LO.String("event_script_3_4_type_4"));
		}
	}

	public void ItemUseForTileObject(string _key)
	{
	}

	public void MessagePopupClose()
	{
		bool hasBag = mInfoController.ItemEnableGetState("item_5_11_plastic_bag");
		if (hasBag == true)
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_object_item_get"));
			resultList.Add(LO.String("event_object_nothing_special"));
			mPlayController.ShowActionPopup(resultList, gameObject);
		}
	}

	public void PopupSelectResult(string _selectIndex)
	{
		if (_selectIndex == "0")
		{
			mInfoController.AddItemCount("item_5_11_plastic_bag", "1");
			mInfoController.SetItemDiable("item_5_11_plastic_bag");
			// The "Finish" tag routes the close to MessagePopupCloseTag, which chains the monster
			// appearance onto this message.
			mPlayController.ShowMessagePopup(LO.String("event_script_5_11_type_6"), gameObject, "Finish");
		}
	}

	public void MessagePopupCloseTag(string _tag)
	{
		if (_tag == "Finish")
		{
			mTileController.ShowWindowMonster();
		}
	}
}
