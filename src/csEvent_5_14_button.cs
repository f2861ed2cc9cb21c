using UnityEngine;
using System;

/// <summary>
/// Runs the button that opens the 5_14 door. Once Event_5_14_Switch_On is "Y", clicks do nothing.
/// Otherwise mTileController.CheckEndingCondition decides the result. When it is true, two sounds
/// play, a message shows and DoorOpenSwitch runs. When it is false, the screen shakes.
/// </summary>
public class csEvent_5_14_button : MonoBehaviour
{
	public csEventTileMap_5_14 mTileController;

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
		string tempSwitchOn = mInfoController.GetStringData("Event_5_14_Switch_On");
		// The return prevents repeat presses from playing the sounds and calling DoorOpenSwitch
		// again. This file never sets the flag itself.
		if (tempSwitchOn == "Y")
		{
			return;
		}

		// Every press that is not blocked calls CheckEndingCondition, so a failed attempt can be
		// retried right away.
		bool result = mTileController.CheckEndingCondition();
		if (result == true)
		{
			AudioController.Play("sound_5_63_Button_Push");
			AudioController.Play("sound_0_17_door_lock_open", 100, 1.0f, 0.0f);

			mPlayController.ShowMessagePopup(LO.String("event_script_5_14_type_1"));
			mTileController.DoorOpenSwitch();
		}
		else
		{
			mPlayController.ShakeScreen();
		}
	}

	public void ItemUseForTileObject(string _key)
	{

	}

	public void MessagePopupClose()
	{

	}

	public void PopupSelectResult(string _selectIndex)
	{

	}
}
