/*
 * Runs a map event that either resumes the monster chase or, once the danger mode is "N", plays a
 * short scene ending in a reload of another map in ending mode. Start caches the controllers from
 * PlayGameController and resets both parent animations. SettingDoneListener then branches on the
 * shared danger-mode flag. The "N" scene continues through DispatchAnimationEvent, a message popup
 * tagged "Anim1_message1", a scripted move tagged "FIRSTMOVE", a bright cover and, six seconds
 * later, MoveToEnd. The monster spawn and speed logic is the same as in csEventTilemap_7_2.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventTileMap_7_3 : MonoBehaviour {
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	public GameObject mMonster;
	public Animator mAnimationMother;
	public Animator mAnimationDad;
	
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		mAnimationDad.SetTrigger("default");
		mAnimationMother.SetTrigger("default");
	}
	
	public void SettingDoneListener()
	{
		// Both checks read the same flag, so at most one branch applies. "Y" or "YY" resumes the
		// chase, "N" starts the scene, and empty does neither.
		string monsterEnable = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		if(monsterEnable == "Y" || monsterEnable == "YY")
		{
			mPlayController.ShowTimerResume(gameObject);
			Invoke("CheckMonsterEnable", 0.5f);
		}

		string monsterKill = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		if(monsterKill == "N")
		{
			// Input is locked three ways — the keypad setting, the hidden keypad and the
			// character's own enable flag — so the player cannot move during the scene.
			mPlayController.SettingEnableKeyPad(false);
			mPlayController.HideKeyPad();
			
			csCharacterController tPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
			tPlayerController.mIsEnable = false;

			mAnimationDad.SetTrigger("enable");
			mAnimationMother.SetTrigger("enable");
		}
	}

	public void CheckMonsterEnable()
	{
		// Spawns at most one monster per instance.
		if(mMonster != null)
			return;
		
		GameObject tPlayObject = GameObject.Find("PlayGameController");
		csPlayGameController tPlayController = tPlayObject.GetComponent<csPlayGameController>();
		csTileController tTileController = tPlayController.mMapContainer.GetComponent<csTileController>();
		GameObject tPlayerObject = tPlayController.mPlayerObject;
		
		mMonster =  csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterGakgiBase");
		
		mMonster.transform.parent = tPlayController.mMapContainer.transform;
		
		
		csCharacterController tCharController = tPlayerObject.GetComponent<csCharacterController>();
		
		csMonsterNav tMonsterNav = mMonster.GetComponent<csMonsterNav>();
		tMonsterNav.mTileController = gameObject.GetComponent<csTileController>();
		
		
		GameObject tStartTile = tCharController.mPlayerStartTile;
		tMonsterNav.mStartPosition = tStartTile;
		mMonster.transform.position = tMonsterNav.mStartPosition.transform.position;
		
		csMonsterDirection tMonsterDirection = mMonster.GetComponent<csMonsterDirection>();
		tMonsterDirection.mPlayerObject = tPlayerObject;
		
		string tMonsterSpeedModeParam = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		Animator tAnimator = tMonsterDirection.mMonsterSprite.GetComponent<Animator>();
		// "Y" gives speed 0.1 with path offset 3; "YY" gives speed 3 with offset 6.
		if(tMonsterSpeedModeParam == "Y")
		{
			tMonsterNav.mSpeed = 0.1f;
			tAnimator.speed = 0.1f;
			tMonsterNav.mFindPathOffset = 3;
		}
		else if(tMonsterSpeedModeParam == "YY")
		{
			tMonsterNav.mSpeed = 3f;
			tAnimator.speed = 3f;
			tMonsterNav.mFindPathOffset = 6;
		}
	}

	public void TimerIsDoneListener()
	{
		// Writing "YY" first means the read-back always selects the fast branch.
		mInfoController.SetStringData("Event_7_MonsterDangerMode", "YY");

		csMonsterNav tMonsterNav = mMonster.GetComponent<csMonsterNav>();
		
		csMonsterDirection tMonsterDirection = mMonster.GetComponent<csMonsterDirection>();
		
		string tMonsterSpeedModeParam = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		Animator tAnimator = tMonsterDirection.mMonsterSprite.GetComponent<Animator>();
		if(tMonsterSpeedModeParam == "Y")
		{
			tMonsterNav.mSpeed = 0.1f;
			tAnimator.speed = 0.1f;
			tMonsterNav.mFindPathOffset = 3;
		}
		else if(tMonsterSpeedModeParam == "YY")
		{
			tMonsterNav.mSpeed = 3f;
			tAnimator.speed = 3f;
			tMonsterNav.mFindPathOffset = 6;
		}
	}
	
	public void BlackAndWhiteCover()
	{
		// No listener is passed to the cover. The six-second Invoke, not a callback, moves the
		// scene on to MoveToEnd.
		mPlayController.mBlackCoverUnderUI.ShowBrightEndingAnimation(null);
		Invoke("MoveToEnd", 6f);
	}

	public void BlackCoverEnableAnimationDone()
	{
	}
	
	public void MessagePopupCloseTag(string _tag)
	{
		// Only "Anim1_message1", the tag from AnimationType1_Message1, sends the player to tile
		// (5, 10) facing down. The move reports back as "FIRSTMOVE".
		if(_tag == "Anim1_message1")
		{
			csCharacterNav tCharacterNav = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			tCharacterNav.MoveAndShowDirection(new Vector2(5, 10), "DOWN", gameObject, "FIRSTMOVE");
		}
	}
	
	public void CharacterMoveDone(string _tag)
	{
		if(_tag == "FIRSTMOVE")
		{
			Invoke("BlackAndWhiteCover", 0f);
		}
	}
	
	/// <summary>
	/// Starts the "N" scene by deferring the first message through Invoke.
	/// </summary>
	public void DispatchAnimationEvent()
	{
		Invoke("AnimationType1_Message1", 0f);
	}
	
	/// <summary>
	/// Packs a speaker type and its text into one conversation entry for the popup.
	/// </summary>
	public ConversationData CreateMessageData(string _user, string _message)
	{
		return new ConversationData(){
			mUserType = _user,
			mMessage = _message,
		};
	}
	
	public void AnimationType1_Message1()
	{
		List<ConversationData> tConversation = new List<ConversationData>();
		tConversation.Add(CreateMessageData("DOROCY_SAD", LO.String("event_script_7_3_type_1")));
		mPlayController.ShowCharacterUserMessagePopup(tConversation, gameObject, "Anim1_message1");
	}

	/// <summary>
	/// Builds the target map name, facing and position (10, 8) as strings for CurrentLoadMap in
	/// "currentload" mode.
	/// </summary>
	public void MoveToEnd()
	{
		Dictionary<string, string> tDictionary = new Dictionary<string, string>();
		tDictionary.Add("NAME", "TileMap_8_1_generated");
		tDictionary.Add("UserCurrentMapDirection", "LEFT");
		tDictionary.Add("UserCurrentMapPosX", "10");
		tDictionary.Add("UserCurrentMapPosY", "8");
		// The ending animation flag is set before the load; csEventTileMap_8_1.Start checks this
		// same flag.
		mInfoController.SetStringData("Event_Ending_Animation_Mode", "Y");
		
		mPlayController.mCurrentPlayerInfoDic = tDictionary;
		mPlayController.mIsLoadMode = "currentload";
		mPlayController.CurrentLoadMap();
	}
	
}
