using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Event script for one room. Start restores visuals and music from saved flags, and
/// SettingDoneListener stages the skull encounter, the tree kill and the move to the cut-scene map.
/// </summary>
public class csEventTileMap_5_2 : MonoBehaviour
{
	/** !단말 변수: 플레이 게임 오브젝트 */
	public GameObject 	            mPlayObject;
	
	/** !단말 변수: 플레이 게임 컨트롤러 */
	public csPlayGameController     mPlayController;
	
	/** !단말 변수: 정보 컨트롤러 */
	public csGameInfoController     mInfoController;
	
	/** !단말 변수: 플레이어 오프젝트 */
	public GameObject	            mPlayerObject;
	
	/** !단말 변수: 몬스터 오브젝트 */
	public GameObject 		        mMonster;
	
	/** !단말 변수: 몬스터 제거 오브젝트 */
	public GameObject 				mMonsterKillObject;
	
	/** !단말 변수: 유령 애니메이터 */
	public Animator					mGhostAnimator;
	
	/** !단말 변수: 색칠 오브젝트 List5 */
	public GameObject				mColorObject5;
	
	/** !단말 변수: 색칠 오브젝트 List6 */
	public GameObject				mColorObject6;
	
	/** !단말 변수: 색칠 오브젝트 List7 */
	public GameObject				mColorObject7;
	
	/** !단말 변수: 색칠 오브젝트 List8 */
	public GameObject				mColorObject8;
	
	/** !단말 변수: 색칠 오브젝트 List9 */
	public GameObject				mColorObject9;
	
	/** !단말 변수: 색칠 오브젝트 List12 */
	public GameObject				mColorObject12;

	/** !단말 변수: 부러진 나무 오브젝트 */
	public GameObject				mBrokenTree;

	/** !단말 변수: 벚나무 오브젝트1 */
	public GameObject				mCherryTree1;

	/** !단말 변수: 벚나무 오브젝트2 */
	public GameObject				mCherryTree2;
	

	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		
		mPlayerObject = mPlayController.mPlayerObject;
		
		// 색칠오브젝트 Hide State
		string	sAnimationMode = mInfoController.GetStringData("Event_5_11_AnimationMode");
		// "N" is written elsewhere once this room's cut-scene has played, so the colour objects
		// stay hidden on every later visit.
		if(sAnimationMode == "N")
		{
			HideColorObject();
		}
		
		// Monster Kill 연출 오브젝트 Hide
		mMonsterKillObject.SetActive(false);
		
		// Ghost Animation Default
		mGhostAnimator.SetTrigger("default");

		// Runs in Start as well as after the kill, so a room entered after the kill opens with
		// both cherry trees already hidden.
		RefreshTreeState();
		
		// 몬스터 위험상황 - 사운드 호출때문에 이걸로 체크하고 싸운드 처리함
		CheckDangerModeForSound();
	}
	
	/// <summary>
	/// Music follows the monster state. No monster plus a finished cut-scene stops the music, no
	/// monster otherwise plays the creepy loop, the skull plays the calmer track and any other
	/// monster plays the monster theme.
	/// </summary>
	public void CheckDangerModeForSound()
	{
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		string	sAppearMonster = mMngMonster.GetCurrentEnableMonster();
		if(sAppearMonster == string.Empty)
		{
			// 몬스터 없을때 처리
			string	sAnimationMode = mInfoController.GetStringData("Event_5_11_AnimationMode");
			if(sAnimationMode == "N")
			{
				// 패닉 모드 사운드 Hide
				csBGMManager.GetInstance().CompusionStopBGM();
			}
			else
			{
				// 패닉 모드 사운드 Play
				csBGMManager.GetInstance().PlayBGM("BGS_floor5_creepy");
			}
		}
		else if(sAppearMonster == "MonsterSkullBase")
		{
			// 몬스터 없을때 처리
			csBGMManager.GetInstance().PlayBGM("BGM_floor_4_after");
		}
		else
		{
			// 배경음 정지 및 몬스터 사운드 Play
			csBGMManager.GetInstance().PlayBGM("BGM_monster");
		}
	}
	
	public void HideColorObject()
	{
		mColorObject5.SetActive(false);
		mColorObject6.SetActive(false);
		mColorObject7.SetActive(false);
		mColorObject8.SetActive(false);
		mColorObject9.SetActive(false);
		mColorObject12.SetActive(false);
	}

	public void SettingDoneListener()
	{
		// 몬스터 조건 처리
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		string	sAppearMonster = mMngMonster.GetCurrentEnableMonster();
		if(sAppearMonster == "MonsterSkullBase")
		{
			// Keypad 조작 불가 (HideKeyPad())
			mPlayController.SettingEnableKeyPad(false);
			mPlayController.HideKeyPad();

			// 캐릭터 타일 스타트 포지션에서 이동
			csCharacterController	mCharController = mPlayerObject.GetComponent<csCharacterController>();
			csCharacterNav			mCharNav = mPlayerObject.GetComponent<csCharacterNav>();
			mCharController.mIsEnable = false;

			// A player below row 13 walks up to (5,16) and one above walks down to (5,10). This
			// keeps row 13 free for the monster, which heads to (5,13).
			if( mCharController.mCurrentIndex.y > 13.0f )
			{
				mCharNav.MoveAndShowDirection(new Vector2(5.0f, 10.0f), "DOWN", gameObject, "FIRSTMOVE");
			}
			else
			{
				mCharNav.MoveAndShowDirection(new Vector2(5.0f, 16.0f), "UP", gameObject, "FIRSTMOVE");
			}

			// The 1.2 second delay lets the player start walking before the skull spawns on the
			// start tile.
			Invoke("MonsterCreateAndAnimFirst", 1.2f);
		}
		else
		{
			CheckMonsterDangerMode();
		}

		// 퍼즐 Clear Event 연출동영상 처리
		string	sAnimationMode = mInfoController.GetStringData("Event_5_11_AnimationMode");
		// Runs whether or not the skull branch ran. A saved "N" re-enables the keypad, which is
		// needed after the cut-scene map returns here.
		if(sAnimationMode == "N")
		{
			// Keypad 조작 가능 (ShowKeyPad())
			mPlayController.SettingEnableKeyPad(true);
			
			// 뮤트 - 도로시 - 탈옥완료축하 Message
			string	sRoomNum3Clear = mInfoController.GetStringData("Event_Room_Num3_Clear");
			// An empty flag means the celebration has not played yet. It is set to "Y" before the
			// dialogue is scheduled, so the dialogue plays only once even if this listener fires
			// again.
			if(sRoomNum3Clear == string.Empty)
			{
				mInfoController.SetStringData("Event_Room_Num3_Clear", "Y");
				Invoke("DorocyConversation_END_Ani", 0.0f);
			}
		}

		string sEvent5_16_AnimationMode_1	= mInfoController.GetStringData("Event_5_16_AnimationMode_1");
		// "Y" is set just before moving to the cut-scene map, so this branch runs on the return
		// trip. It is reset to "N" so the cover fade-out happens only once.
		if(sEvent5_16_AnimationMode_1 == "Y")
		{
			// 벚꽃아곳에 대한 연출 한번만 플레이되게 처리 함
			mInfoController.SetStringData( "Event_5_16_AnimationMode_1", "N" );

			HideShadowDisable();
		}
	}
	
	public void CheckMonsterDangerMode()
	{
		// 몬스터가 없을 때
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		// 몬스터 출몰 - EventTile마다 별도 연출
		mMngMonster.CreateCurrentMonster();
	}

	public void HideShadowDisable()
	{
		mPlayController.mBlackCoverUnderUI.DisableAnimation(gameObject, string.Empty);
	}

	/*
	// 몬스터가 나타나면서 이벤트 조건에 따라 조각상에 변화를 준다
	*/
	public void MonsterCreateAndAnimFirst()
	{
		// A leftover monster from an earlier spawn is destroyed first, so two skulls never share
		// the scene.
		if(mMonster != null)
		{
			Destroy(mMonster);
			mMonster = null;
		}
		
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();		
		mMonster = mMngMonster.CreateMonsterSkullAni();
		
		csMonsterNavAni		mMonsterNav = mMonster.GetComponent<csMonsterNavAni>();
		csCharacterController	mCharacterController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		mMonsterNav.SetStartPositionTile( mCharacterController.mPlayerStartTile );
		// The monster spawns on the player's start tile and walks to (5,13), between the two
		// positions the player was sent to.
		mMonster.gameObject.transform.localPosition = mCharacterController.mPlayerStartTile.transform.localPosition;
		
		// 몬스터 위치
		mMonsterNav.MoveAndShowDirection(new Vector2(5.0f, 13.0f), "left", gameObject, "FIRSTMOVE_MONSTER");
		
		// 현재 실행 몬스터 체크
		mMngMonster.SetCurrentDisableMonster( "MonsterSkullBase" );
	}
	
	/// <summary>
	/// The player's own move also reports here with "FIRSTMOVE" and is ignored. Only the monster's
	/// arrival continues the sequence.
	/// </summary>
	public void CharacterMoveDone(string _tag)
	{
		if(_tag == "FIRSTMOVE_MONSTER")
		{
			Invoke("CharMoveDoneNextAction", 0.0f);	
		}
	}
	
	public void CharMoveDoneNextAction()
	{
		// 퍼즐 성공 화면 암전 연출 
		mPlayController.mBlackCoverUnderUI.ShowHideAnimation(gameObject, string.Empty);
	}
	
	/// <summary>
	/// Callback from the black cover once it is fully shown. The kill happens while the screen is
	/// dark.
	/// </summary>
	public void BlackCoverEnableAnimationDone()
	{
		Invoke("MonsterKill", 0.0f);
	}
	
	public void MonsterKill()
	{
		AudioController.Play("sound_5_21_falling_tree");
		AudioController.Play("sound_5_13_fade_in_fade_out");

		csCharacterController	mCharController = mPlayerObject.GetComponent<csCharacterController>();
		// This check uses the opposite side of row 13 from SettingDoneListener. A player below row
		// 13 gets the ghost moved to the alternate spot near them.
		if( mCharController.mCurrentIndex.y < 13.0f )
		{
			mGhostAnimator.gameObject.transform.localPosition = new Vector3(1.8f, -5.2f, 0f);
		}
		
		mGhostAnimator.SetTrigger("show");
		
		// 몬스터 제거
		Destroy(mMonster);

		// 몬스터 제거 연출 오브젝트 Show
		mMonsterKillObject.SetActive(true);
		
		// 몬스터 제거 정보 저장
		mInfoController.SetStringData("Event_5_2_Tree_Kill_Monster", "Y");
		
		RefreshTreeState();
		
		mPlayController.mBlackCoverUnderUI.DisableAnimation(gameObject, string.Empty);
		
		// Ghost Hide
		Invoke("HideGhost", 1.0f);
		
		// Leaves 2 seconds between the ghost hiding at 1s and the map change at 3s.
		Invoke("MoveHistorySceneAnimation", 3.0f);
	}
	
	public void RefreshTreeState()
	{
		// 애니메이션 진행여부 체크
		string	sEvent5_2_Tree_Kill_Monster = mInfoController.GetStringData("Event_5_2_Tree_Kill_Monster");
		if(sEvent5_2_Tree_Kill_Monster == "Y")
		{
			mCherryTree1.SetActive(false);
			mCherryTree2.SetActive(false);
		}
	}
	
	public void	HideGhost()
	{
		mGhostAnimator.SetTrigger("hide");
		AudioController.Play("sound_5_13_fade_in_fade_out");
	}
	
	public void	MoveHistorySceneAnimation()
	{
		// 히스토리 맵으로 이동
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		// Sets the rabbit as the current disabled monster, which is a different name from the
		// skull marked earlier.
		mMngMonster.SetCurrentDisableMonster( "MonsterRabbitBase" );
		
		Dictionary<string, string>	mapInfo = new Dictionary<string, string>();
		mapInfo.Add("NAME", "TileMap_5_16_generated");
		mapInfo.Add("UserCurrentMapDirection", "UP");
		mapInfo.Add("UserCurrentMapPosX", "13");
		mapInfo.Add("UserCurrentMapPosY", "23");
		// Tells this room's SettingDoneListener, on return, to run the one-time cover fade-out.
		mInfoController.SetStringData( "Event_5_16_AnimationMode_1", "Y" );
		mPlayController.TempMoveMap(mapInfo, true);
	}

	public void BlackCoverDisableAnimationDone()
	{
		
	}
	
	
	public void DorocyConversation_END_Ani()
	{
		List<ConversationData>	argMessage = new List<ConversationData>();
		argMessage.Add( CreateMessageData("DOROCY_SAD", LO.String("event_script_5_2_type_1")) );

		// Conversation 자체 처리
		mPlayController.ShowCharacterUserMessagePopup(argMessage, gameObject, "Conversation_END_Ani");
	}
	
	public ConversationData CreateMessageData(string _user, string _message)
	{
		ConversationData	codata = new ConversationData();
		codata.mUserType = _user;
		codata.mMessage = _message;
		return codata;
	}
	
	public void OpenDoorMessage()
	{
		mPlayController.ShowMessagePopup( LO.String("event_object_when_sound_open"), null );
	}
	
	/// <summary>
	/// Dialogue end opens the door message. The extra Invoke defers it until after the closing
	/// popup has finished its callback.
	/// </summary>
	public void MessagePopupCloseTag(string _tag = "")
	{
		if(_tag == "Conversation_END_Ani")
		{
			Invoke("OpenDoorMessage", 0.0f);
		}
	}
}
