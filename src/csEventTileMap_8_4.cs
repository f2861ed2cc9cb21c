/*
 * Scripts a reunion scene as a chain of moves and conversations, with the player's control turned
 * off in Start. Each step hands a tag to a move or popup. CharacterMoveDone and
 * MessagePopupCloseTag map that tag to the next AnimationType method: 1 through 7, then 8_1 to 8_3
 * on timers, then 9 and 10. A raised cover tagged "ANIMATION_END" leads to AnimationIsEnd. There,
 * stored ending flags choose between going on to another map and returning to the main scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventTileMap_8_4 : MonoBehaviour {

	public csMonsterNavAni mDadController;
	public csMonsterNavAni mMomController;
	public csMonsterNavAni mSlaveController;
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csCharacterController mPlayerController;

	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		// Disabling the character before SettingDoneListener keeps the player from moving during
		// the scripted scene.
		mPlayerController.mIsEnable = false;
	}

	public void SettingDoneListener()
	{
		Invoke("AnimationType1", 0f);
	}

	public void MessagePopupCloseTag(string _tag)
	{
		if(_tag == "CONV_TYPE1")
		{
			Invoke("AnimationType3", 0f);
		}
		else if(_tag == "CONV_TYPE2")
		{
			Invoke("AnimationType5", 0f);
		}
		else if(_tag == "CONV_TYPE3")
		{
			Invoke("AnimationType7", 0f);
		}
		else if(_tag == "CONV_TYPE4")
		{
			// The three exits are staggered at 0.5, 1 and 2 seconds, so mother, father and player
			// leave one after another.
			Invoke("AnimationType8_1", 0.5f);
			Invoke("AnimationType8_2", 1f);
			Invoke("AnimationType8_3", 2f);
		}
	}

	public void CharacterMoveDone(string _tag)
	{
		if(_tag == "MOVE_TYPE1")
		{
			Invoke("AnimationType2", 0f);
		}
		else if(_tag == "MOVE_TYPE2")
		{
			Invoke("AnimationType4", 0f);
		}
		else if(_tag == "MOVE_TYPE3")
		{
		}
		else if(_tag == "MOVE_TYPE4")
		{
			Invoke("AnimationType6", 0f);
		}
		else if(_tag == "MOVE_TYPE5")
		{
			// The servant, mother and father are each deactivated when they reach the exit tile
			// (1, 8).
			mSlaveController.gameObject.SetActive(false);
		}
		else if(_tag == "MOVE_TYPE6")
		{
			mMomController.gameObject.SetActive(false);
		}
		else if(_tag == "MOVE_TYPE7")
		{
			mDadController.gameObject.SetActive(false);
		}
		else if(_tag == "MOVE_TYPE8")
		{
			// Waits two seconds after the player reaches (11, 7) before the final walk to (1, 8).
			Invoke("AnimationType9", 2f);

		}
		else if(_tag == "MOVE_TYPE9")
		{
			Invoke("AnimationType10", 0f);

		}
	}

	public void BlackCoverEnableAnimationDoneTag(string _tag)
	{
		if(_tag == "ANIMATION_END")
		{
			Invoke("AnimationIsEnd", 0f);
		}
		else if(_tag == "MOVE_ENDING")
		{
			
		}
	}

	public ConversationData CreateMessageData(string _user, string _message)
	{
		return new ConversationData(){
			mUserType = _user,
			mMessage = _message,
		};
	}

	public void AnimationType1()
	{
		csCharacterNav tCharacterNav = mPlayerController.gameObject.GetComponent<csCharacterNav>();
		tCharacterNav.MoveAndShowDirection(new
		                                   Vector2(21, 8), "LEFT", gameObject, "MOVE_TYPE1");
	}

	public void AnimationType2()
	{
		List<ConversationData> tConversation = new List<ConversationData>();
		tConversation.Add(CreateMessageData("DOROCY_FRIGHT", LO.String("event_script_7_3_type_1")));
		tConversation.Add(CreateMessageData("FATHER", LO.String("event_script_8_4_type_1")));
		mPlayController.ShowCharacterUserMessagePopup(tConversation, gameObject, "CONV_TYPE1");
	}

	public void AnimationType3()
	{
		mMomController.MoveAndShowDirection(new
		                                    Vector2(20, 8), "right", gameObject, "MOVE_TYPE2");
	}

	public void AnimationType4()
	{
		// The father's move, the hug and the long conversation start together. The conversation's
		// close moves the scene on, since "MOVE_TYPE3" has no follow-up.
		mDadController.MoveAndShowDirection(new
		                                    Vector2(21, 6), "front", gameObject, "MOVE_TYPE3");
		mMomController.mAnimator.SetTrigger("hug");
		mPlayerController.SetCharAnimStateCompulsion("hug");
		List<ConversationData> tConversation = new List<ConversationData>();
		tConversation.Add(CreateMessageData("MOTHER", LO.String("event_script_8_4_type_2")));
		tConversation.Add(CreateMessageData("FATHER", LO.String("event_script_8_4_type_3")));
		tConversation.Add(CreateMessageData("DOROCY_SAD", LO.String("event_script_8_4_type_4")));
		tConversation.Add(CreateMessageData("MOTHER", LO.String("event_script_8_4_type_5")));
		tConversation.Add(CreateMessageData("DOROCY_HAPPYSAD", LO.String("event_script_8_4_type_6")));
		mPlayController.ShowCharacterUserMessagePopup(tConversation, gameObject, "CONV_TYPE2");
	}

	public void AnimationType5()
	{
		mMomController.mAnimator.SetTrigger("right_idle");
		mPlayerController.SetCharAnimStateCompulsion("idle_LEFT");
		mSlaveController.MoveAndShowDirection(new Vector2(16, 5), "right", gameObject, "MOVE_TYPE4");
	}

	public void AnimationType6()
	{
		List<ConversationData> tConversation = new List<ConversationData>();
		tConversation.Add(CreateMessageData("SLAVE", LO.String("event_script_8_4_type_7")));
		mPlayController.ShowCharacterUserMessagePopup(tConversation, gameObject, "CONV_TYPE3");
	}

	public void AnimationType7()
	{
		// The servant's exit and the next conversation run at once; closing that conversation
		// starts the staggered exits.
		mSlaveController.MoveAndShowDirection(new Vector2(1, 8), "left", gameObject, "MOVE_TYPE5");

		List<ConversationData> tConversation = new List<ConversationData>();
		tConversation.Add(CreateMessageData("MOTHER", LO.String("event_script_8_4_type_8")));
		tConversation.Add(CreateMessageData("DOROCY_HAPPY", LO.String("event_script_8_4_type_9")));
		mPlayController.ShowCharacterUserMessagePopup(tConversation, gameObject, "CONV_TYPE4");
	}

	public void AnimationType8_1()
	{
		mMomController.MoveAndShowDirection(new Vector2(1, 8), "left", gameObject, "MOVE_TYPE6");
	}
	
	public void AnimationType8_2()
	{
		mDadController.MoveAndShowDirection(new Vector2(1, 8), "left", gameObject, "MOVE_TYPE7");
	}

	public void AnimationType8_3()
	{
		csCharacterNav tCharacterNav = mPlayerController.gameObject.GetComponent<csCharacterNav>();
		tCharacterNav.MoveAndShowDirection(new
		                                   Vector2(11, 7), "UP", gameObject, "MOVE_TYPE8");
	}

	public void AnimationType9()
	{
		csCharacterNav tCharacterNav = mPlayerController.gameObject.GetComponent<csCharacterNav>();
		tCharacterNav.MoveAndShowDirection(new
		                                   Vector2(1, 8), "LEFT", gameObject, "MOVE_TYPE9");
	}

	public void AnimationType10()
	{
		mPlayController.mBlackCoverUnderUI.ShowHideAnimation(gameObject, "ANIMATION_END");
	}

	/// <summary>
	/// Goes on to the next map when the hidden-ending flag from csEventTileMap_8_1 is "Y", or when
	/// both true-ending flags are "Y". Otherwise it shows the shadow cover and returns to the main
	/// scene after 1.2 seconds. Example: hidden empty, TrueType1 "Y", TrueType2 empty leads to
	/// MoveEnding.
	/// </summary>
	public void AnimationIsEnd()
	{
		Debug.Log("AnimationIsEnd");

		string tIsEndingHidden = mInfoController.GetStringData("Event_Current_Ending_Hidden");
		if(tIsEndingHidden == "Y")
		{
			Invoke("MoveToEndingNextScene", 0f);
		}
		else
		{
			string tEndingType1 = mInfoController.GetStringData("Event_Ending_TrueType1");
			string tEndingType2 = mInfoController.GetStringData("Event_Ending_TrueType2");
			if(tEndingType1 == "Y" && tEndingType2 == "Y")
			{
				Invoke("MoveToEndingNextScene", 0f);
			}
			else
			{
				Invoke("ShowShadow", 0f);
				Invoke("MoveEnding", 1.2f);
			}
		}

	}

	public void MoveEnding()
	{
		Debug.Log("MoveEnding");
		// The main-mode flag is stored through csPlayerSecure before Application.LoadLevel leaves
		// this scene.
		csPlayerSecure.GetInstance().SetString("IS_ENDING_MAIN_MODE", "Y");
		Application.LoadLevel("SceneMain");

	}


	public void ShowShadow()
	{
		mPlayController.mBlackCoverUnderUI.ShowHideAnimation(gameObject, "This_Is_Ending");
	}
	
	public void MoveToEndingNextScene()
	{
		// The next map, facing and tile (13, 15) are handed to TempMoveMap.
		Dictionary<string, string> tDictionary = new Dictionary<string, string>();
		tDictionary.Add("NAME", "TileMap_9_2_generated");
		tDictionary.Add("UserCurrentMapDirection", "LEFT");
		tDictionary.Add("UserCurrentMapPosX", "13");
		tDictionary.Add("UserCurrentMapPosY", "15");
		
		mPlayController.TempMoveMap(tDictionary);
	}
}
