using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs the tree that starts and ends the pollen chain. Using item_5_11_plastic_bag shows a message
/// tagged "ASK". Its close offers a collect option, and choosing "0" shows two pages, updates
/// pollen_a through AddItemCount and SetItemDiable, and removes one bag. Clicking picks one of
/// three messages: one when pollen_a's state is true, one when Event_5_12_is_done is "Y", and a
/// fallback otherwise.
/// </summary>
public class csEvent_5_12_tree : MonoBehaviour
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
		AudioController.Play("sound_5_71_tree");
		bool hasItemA = mInfoController.ItemEnableGetState("item_5_12_pollen_a");
		// The pollen_a state is checked first, so its message wins even when the chain is done.
		if (hasItemA == true)
		{
			mPlayController.ShowMessagePopup(LO.String("event_script_5_12_type_12"));
		}
		else
		{
			string isDone = mInfoController.GetStringData("Event_5_12_is_done");
			if (isDone == "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("event_script_5_12_type_13"));
				string isMonsterWait = mInfoController.GetStringData("Event_5_12_isMonster_Wait");
				// The flag is set only while it is still empty, so an existing value is never
				// overwritten. Repeated clicks after completion keep it at "Y".
				if(isMonsterWait == string.Empty)
				{
					mInfoController.SetStringData("Event_5_12_isMonster_Wait", "Y");
				}
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String("event_script_5_12_type_14"));
			}
		}
	}
	
	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_5_11_plastic_bag")
		{
			// The "ASK" tag sends the close to MessagePopupCloseTag. MessagePopupClose stays empty
			// for this object.
			mPlayController.ShowMessagePopup(LO.String("event_script_5_12_type_15"), gameObject, "ASK");
		}
	}

	public void MessagePopupClose()
	{
		
	}

	public void MessagePopupCloseTag(string _tag)
	{
		if (_tag == "ASK")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_5_12_type_16"));
			resultList.Add(LO.String("event_object_nothing_special"));
			mPlayController.ShowActionPopup(resultList, gameObject);
		}
	}

	public void PopupSelectResult(string _selectIndex)
	{
		// Any index other than "0", such as the "nothing special" option, leaves the bag and the
		// pollen untouched.
		if (_selectIndex == "0")
		{
		List<string> resultList = new List<string> ();
		resultList.Add(LO.String("event_script_5_12_type_17"));
		resultList.Add(LO.String("event_script_5_12_type_18"));
		mPlayController.ShowUserMessagePopup(resultList, gameObject);
		mInfoController.AddItemCount("item_5_12_pollen_a", "1");
		mInfoController.SetItemDiable("item_5_12_pollen_a");
		mInfoController.SubItemCount("item_5_11_plastic_bag", "1");
		}
	}
}
