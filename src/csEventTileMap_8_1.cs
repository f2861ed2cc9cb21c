/*
 * Plays a wake-up scene when the map is entered with the ending animation flag set; otherwise it
 * marks the run as heading for the hidden ending. The scene is a chain of callbacks. The cover is
 * lowered ("StartDisable"), the bed animates, and the cover is raised ("StartEnable"). The bed is
 * then swapped for the player and the cover lowered again ("PlayerSetting"). Two messages, a walk
 * to (1, 6) and a temporary map move follow. Each step starts from the tag of the one before, so
 * renaming a tag breaks the chain.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEventTileMap_8_1 : MonoBehaviour {

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csCharacterController mPlayerController;
	public GameObject mBedObject;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
	
		string tIsAniMode = mInfoController.GetStringData("Event_Ending_Animation_Mode");
		// In ending mode, the normal-ending flag is saved through csPlayerSecure and the bed
		// stands in for the hidden player. Otherwise the bed is hidden and
		// "Event_Current_Ending_Hidden" is set, the flag csEventTileMap_8_4.AnimationIsEnd checks.
		if(tIsAniMode == "Y")
		{
			csPlayerSecure.GetInstance().SetString("Event_Ending_Type_Done_Normal", "Y");

			mBedObject.SetActive(true);
			Animator tAnimationBedController = mBedObject.GetComponent<Animator>();
			tAnimationBedController.SetTrigger("default");
			mPlayerController.gameObject.SetActive(false);
		}
		else
		{
			mBedObject.SetActive(false);
			mInfoController.SetStringData("Event_Current_Ending_Hidden", "Y");
		}
	}

	public void SettingDoneListener()
	{
		string tIsAniMode = mInfoController.GetStringData("Event_Ending_Animation_Mode");
		if(tIsAniMode == "Y")
		{
			Invoke("AnimationStart", 0f);
		}
	}

	public void AnimationStart()
	{
		mPlayController.mBlackCoverUnderUI.DisableAnimation(gameObject, "StartDisable");

	}

	public ConversationData CreateMessageData(string _user, string _message)
	{
		return new ConversationData(){
			mUserType = _user,
			mMessage = _message,
		};
	}
	
	public void MessagePopupCloseTag(string _tag)
	{
		if(_tag == "Anim1_message1")
		{
			Invoke("AnimationStart3", 0f);
		}
		else if(_tag == "Anim1_message2")
		{
			Invoke("AnimationStart4", 0f);
		}
	}
	
	public void CharacterMoveDone(string _tag)
	{
		if(_tag == "FIRSTMOVE")
		{
			Invoke("AnimationStart5", 0f);
		}
	}

	/// <summary>
	/// Ignores the tag, so any raised cover leads to the player swap.
	/// </summary>
	public void BlackCoverEnableAnimationDoneTag(string _tag)
	{
		Invoke("BlackCoverOffAnimation", 0f);

	}

	public void BlackCoverOffAnimation()
	{
		// The bed and the player are swapped while the cover is up, so the change is not seen.
		mBedObject.SetActive(false);
		mPlayerController.gameObject.SetActive(true);
		mPlayController.mBlackCoverUnderUI.DisableAnimation(gameObject, "PlayerSetting");
	}

	public void BlackCoverDisableAnimationDoneTag(string _tag)
	{
		if(_tag == "StartDisable")
		{
			Invoke("AnimationStart0", 0f);
		}
		else if(_tag == "PlayerSetting")
		{
			Invoke("AnimationStart2", 0f);
		}
	}
		                      
	public void AnimationStart0()
	{
		Animator tAnimationBedController = mBedObject.GetComponent<Animator>();
		tAnimationBedController.SetTrigger("enable");

		// Gives the bed animation two seconds before the cover rises.
		Invoke("AnimationStart1", 2f);
	}

	public void AnimationStart1()
	{
		mPlayController.mBlackCoverUnderUI.ShowHideAnimation(gameObject, "StartEnable");
	}

	public void AnimationStart2()
	{
		mPlayController.ShowMessagePopup("...", gameObject, "Anim1_message1");
	}

	public void AnimationStart3()
	{
		List<ConversationData> tConversation = new List<ConversationData>();
		tConversation.Add(CreateMessageData("DOROCY_FRIGHT", LO.String("event_script_8_1_type_1")));
		mPlayController.ShowCharacterUserMessagePopup(tConversation, gameObject, "Anim1_message2");
	}

	public void AnimationStart4()
	{
		csCharacterNav tCharacterNav = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
		tCharacterNav.MoveAndShowDirection(new Vector2(1, 6), "LEFT", gameObject, "FIRSTMOVE");
	}

	/// <summary>
	/// Hands the next map, facing and tile (23, 8) to TempMoveMap.
	/// </summary>
	public void AnimationStart5()
	{
		Dictionary<string, string> tDictionary = new Dictionary<string, string>();
		tDictionary.Add("NAME", "TileMap_8_4_generated");
		tDictionary.Add("UserCurrentMapDirection", "LEFT");
		tDictionary.Add("UserCurrentMapPosX", "23");
		tDictionary.Add("UserCurrentMapPosY", "8");
		mPlayController.TempMoveMap(tDictionary);
	}
}
