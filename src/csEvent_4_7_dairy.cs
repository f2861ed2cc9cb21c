/*
 * Runs the diary interaction. Clicking shows a message, and closing it offers a two-option action
 * popup unless Event_4_7_ItemGetReady is "Y". Choosing the first option shows a multi-page story.
 * If item_4_6_safe_room_key is held, the story gets one extra page and Event_4_5_DangerMode
 * becomes "N". The story popup carries the STORYISREAD tag, and its close schedules
 * ShowMessageType1. That method refreshes the music from the danger flag and, with the key held,
 * sets Event_4_7_StateChangeBroken, updates the key through AddItemCount and SetItemDiable, and
 * shows a closing message.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_4_7_dairy : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	void Start () 
	{
		// The three references are resolved once here and used by every handler. If no object is
		// named PlayGameController, Find returns null and the GetComponent calls throw.
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
		// Passing gameObject as the target is what lets this popup's close reach MessagePopupClose
		// below.
		mPlayController.ShowMessagePopup(LO.String("event_script_4_7_type_2"), gameObject);
	}

	public void MessagePopupClose()
	{
		string tempState = mInfoController.GetStringData("Event_4_7_ItemGetReady");
		// On "Y" the empty branch ends the interaction with no choice. Any other value, including
		// an unset one, offers the two options, where index "0" leads on to the story in
		// PopupSelectResult.
		if (tempState == "Y")
		{

		}
		else
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_4_2_type_8"));
			resultList.Add(LO.String("event_object_nothing_special"));
			mPlayController.ShowActionPopup(resultList, gameObject);
		}
	}

	public void RefreshSoundState()
	{
		// This is a three-way pick: "Y" plays the monster track, "N" plays the after track, and
		// any other value, such as a never-set flag, falls through to the default floor 4 track.
		string tempState = mInfoController.GetStringData("Event_4_5_DangerMode");
		if (tempState == "Y")
		{
			csBGMManager.GetInstance().PlayBGM("BGM_monster");
			return;
		}
		else if (tempState == "N")
		{
			csBGMManager.GetInstance ().PlayBGM ("BGM_floor_4_after");
			return;
		}
		csBGMManager.GetInstance().PlayBGM("BGM_floor_4");
	}

	public void MessagePopupCloseTag(string _tag)
	{
		if (_tag == "STORYISREAD")
		{
			// Invoke with a zero delay runs ShowMessageType1 through Unity's scheduler instead of
			// calling it directly inside the tag callback.
			Invoke("ShowMessageType1", 0.0f);
		}
	}

	public void PopupSelectResult(string _selectIndex)
	{
		if (_selectIndex == "0")
		{
			List<string> resultList = new List<string> ();
			resultList.Add(LO.String("event_script_4_7_type_3"));
			resultList.Add(LO.String("event_script_4_7_type_4"));
			resultList.Add(LO.String("event_script_4_7_type_5"));
			resultList.Add(LO.String("event_script_4_7_type_6"));
			resultList.Add(LO.String("event_script_4_7_type_7"));
			resultList.Add(LO.String("event_script_4_7_type_8"));

			// The key check comes before the popup opens, so the extra page is part of this story.
			// Setting DangerMode to "N" here means RefreshSoundState picks the after track once
			// the story closes.
			bool hasKey = mInfoController.ItemEnableGetState("item_4_6_safe_room_key");
			if (hasKey == true)
			{
				resultList.Add(LO.String("event_script_4_7_type_9"));
				mInfoController.SetStringData("Event_4_5_DangerMode", "N");
			}

			mPlayController.ShowUserMessagePopup(resultList, gameObject, "STORYISREAD");
		}
	}

	public void ShowMessageType1()
	{
		RefreshSoundState();

		bool hasKey = mInfoController.ItemEnableGetState("item_4_6_safe_room_key");
		if (hasKey == true)
		{
			List<string> resultList = new List<string> ();

			// The key is checked again here, so this branch only runs when the story included the
			// extra page.
			mInfoController.SetStringData("Event_4_7_StateChangeBroken", "Y");

			mInfoController.AddItemCount("item_4_6_safe_room_key", "1");
			mInfoController.SetItemDiable("item_4_6_safe_room_key");

			resultList.Add(LO.String("event_script_4_7_type_10"));
			// A null target and an empty tag mean closing this last message triggers no further
			// handler here.
			mPlayController.ShowUserMessagePopup(resultList, null, string.Empty);
		}
	}
}
