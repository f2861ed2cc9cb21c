using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Event script for the second room. Same flow as the skull room, but with the rabbit, column 11 as
/// the dividing line, and the cut-scene flag for the 5_10 map.
/// </summary>
public class csEventTileMap_5_3 : MonoBehaviour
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
	
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		
		mPlayerObject = mPlayController.mPlayerObject;
		
		// 색칠오브젝트 Hide State
		string	sAnimationMode = mInfoController.GetStringData("Event_5_10_AnimationMode");
		// "N" means the 5_10 cut-scene has completed, so the colour objects stay hidden.
		if(sAnimationMode == "N")
		{
			HideColorObject();
		}
		
		// Monster Kill 연출 오브젝트 Hide
		mMonsterKillObject.SetActive(false);
		
		// Ghost Animation Default
		mGhostAnimator.SetTrigger("default");
		
		// 몬스터 위험상황 - 사운드 호출때문에 이걸로 체크하고 싸운드 처리함
		CheckDangerModeForSound();
	}

	/// <summary>
	/// Same music rules as the other rooms. Here the rabbit is the monster that gets the calmer
	/// track.
	/// </summary>
	public void CheckDangerModeForSound()
	{
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		string	sAppearMonster = mMngMonster.GetCurrentEnableMonster();
		if(sAppearMonster == string.Empty)
		{
			// 몬스터 없을때 처리
			string	sAnimationMode = mInfoController.GetStringData("Event_5_10_AnimationMode");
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
		else if(sAppearMonster == "MonsterRabbitBase")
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
	}

	public void SettingDoneListener()
	{
		// 몬스터 조건 처리
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		string	sAppearMonster = mMngMonster.GetCurrentEnableMonster();
		if(sAppearMonster == "MonsterRabbitBase")
		{
			// 캐릭터 타일 스타트 포지션에서 이동
			csCharacterController	mCharController = mPlayerObject.GetComponent<csCharacterController>();
			csCharacterNav			mCharNav = mPlayerObject.GetComponent<csCharacterNav>();
			mCharController.mIsEnable = false;

			// A player right of column 11 is sent to (9,5) and one left of it to (16,5). The
			// monster walks to (12,5) between them.
			if( mCharController.mCurrentIndex.x > 11.0f )
			{
				mCharNav.MoveAndShowDirection(new Vector2(9.0f, 5.0f), "RIGHT", gameObject, "FIRSTMOVE");
			}
			else
			{
				mCharNav.MoveAndShowDirection(new Vector2(16.0f, 5.0f), "LEFT", gameObject, "FIRSTMOVE");
			}
			
			Invoke("MonsterCreateAndAnimFirst", 1.2f);

			// Keypad 조작 불가 (HideKeyPad())
			mPlayController.SettingEnableKeyPad(false);
			mPlayController.HideKeyPad();
		}
		else
		{
			CheckMonsterDangerMode();
		}

		// 퍼즐 Clear Event 연출동영상 처리
		string	sAnimationMode = mInfoController.GetStringData("Event_5_10_AnimationMode");
		// Unlike the skull room, the keypad is re-enabled only when the room-clear flag is first
		// set. Later visits leave the keypad state to other code.
		if(sAnimationMode == "N")
		{
			// 뮤트 - 도로시 - 탈옥완료축하 Message
			string	sRoomNum2Clear = mInfoController.GetStringData("Event_Room_Num2_Clear");
			// The flag is set to "Y" before the dialogue is invoked, so the message plays only on
			// the first visit after clearing.
			if(sRoomNum2Clear == string.Empty)
			{
				// Keypad 조작 가능 (ShowKeyPad())
				mPlayController.SettingEnableKeyPad(true);
				
				mInfoController.SetStringData("Event_Room_Num2_Clear", "Y");
				Invoke("DorocyConversationEndAnimation", 0.0f);
			}
		}
	}

	public void CheckMonsterDangerMode()
	{
		// 몬스터가 없을 때
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		
		// 몬스터 출몰 - EventTile마다 별도 연출
		mMngMonster.CreateCurrentMonster();
	}
	
	/*
	// 몬스터가 나타나면서 이벤트 조건에 따라 조각상에 변화를 준다
	*/
	public void MonsterCreateAndAnimFirst()
	{
		if(mMonster != null)
		{
			Destroy(mMonster);
			mMonster = null;
		}
		
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();		
		mMonster = mMngMonster.CreateMonsterRabbitAni();
		
		csMonsterNavAni		mMonsterNav = mMonster.GetComponent<csMonsterNavAni>();
		csCharacterController	mCharacterController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		mMonsterNav.SetStartPositionTile( mCharacterController.mPlayerStartTile );
		// The monster starts on the player's start tile, walks to (12,5), and its arrival callback
		// "FIRSTMOVE_MONSTER" continues the sequence.
		mMonster.gameObject.transform.localPosition = mCharacterController.mPlayerStartTile.transform.localPosition;
		
		// 몬스터 위치
		mMonsterNav.MoveAndShowDirection(new Vector2(12.0f, 5.0f), "left", gameObject, "FIRSTMOVE_MONSTER");
	}
	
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
	
	public void BlackCoverEnableAnimationDone()
	{
		Invoke("MonsterKill", 0.0f);
	}
	
	public void MonsterKill()
	{
		AudioController.Play("sound_5_29_vine_rabbit");

		csCharacterController	mCharController = mPlayerObject.GetComponent<csCharacterController>();
		// A player left of column 11 gets the ghost moved to the alternate spot near them.
		if( mCharController.mCurrentIndex.x < 11.0f )
		{
			mGhostAnimator.gameObject.transform.localPosition = new Vector3(4.4f, -1.9f, 0f);
		}
		
		
		mGhostAnimator.SetTrigger("show");
		
		// 몬스터 제거
		Destroy(mMonster);
		
		// 몬스터 제거 연출 오브젝트 Show
		mMonsterKillObject.SetActive(true);
		
		mPlayController.mBlackCoverUnderUI.DisableAnimation(gameObject, string.Empty);
		
		// Ghost Hide
		Invoke("HideGhost", 1.0f);
		
		// The map change comes 1 second after the ghost hides. This is shorter than the 3 seconds
		// the skull room waits.
		Invoke("MoveHistorySceneAnimation", 2.0f);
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
		mMngMonster.SetCurrentDisableMonster( "MonsterRabbitBase" );
		
		Dictionary<string, string>	mapInfo = new Dictionary<string, string>();
		mapInfo.Add("NAME", "TileMap_5_10_generated");
		mapInfo.Add("UserCurrentMapDirection", "LEFT");
		mapInfo.Add("UserCurrentMapPosX", "11");
		mapInfo.Add("UserCurrentMapPosY", "10");
		
		// "Y" marks the 5_10 cut-scene as pending. Start and SettingDoneListener here treat "N" as
		// done, so the cut-scene map has to write "N" itself.
		mInfoController.SetStringData("Event_5_10_AnimationMode", "Y");
		
		mPlayController.TempMoveMap(mapInfo, true);
	}
	
	public ConversationData CreateMessageData(string _user, string _message)
	{
		ConversationData	codata = new ConversationData();
		codata.mUserType = _user;
		codata.mMessage = _message;
		return codata;
	}

	public void BlackCoverDisableAnimationDone()
	{
		
	}
	
	public void DorocyConversationEndAnimation()
	{
		List<ConversationData>	argMessage = new List<ConversationData>();
		argMessage.Add( CreateMessageData("DOROCY_SAD", LO.String("event_script_5_3_type_1")) );
		
		// Conversation 자체 처리
		mPlayController.ShowCharacterUserMessagePopup(argMessage, gameObject, "CONVERSATION_END_ANI");
	}
	
	/*
	// 문 열리는 연출음 딜레이를 줘서 출력
	*/
	public void OpenDoorMessage()
	{
		mPlayController.ShowMessagePopup( LO.String("event_object_when_sound_open"), null );
	}
	
	/// <summary>
	/// The tag matches the uppercase string passed to ShowCharacterUserMessagePopup above. Any
	/// other tag is ignored.
	/// </summary>
	public void MessagePopupCloseTag(string _tag)
	{
		if(_tag == "CONVERSATION_END_ANI")
		{
			Invoke("OpenDoorMessage", 0.0f);
		}
	}
}
