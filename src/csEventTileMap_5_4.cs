using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Event script for the horror girl room. It stages a two-step dialogue, grows the monster, runs
/// the 5_13 cut-scene, and on return clears room 1 and uses up the ring.
/// </summary>
public class csEventTileMap_5_4 : MonoBehaviour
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

	/** !단말 변수: 몬스터 제거 오브젝트 */
	public Animator 				mGhostAnimator;
	
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		
		mPlayerObject = mPlayController.mPlayerObject;
		
		// Monster Kill 연출 오브젝트 Hide
		mGhostAnimator.SetTrigger("disable");
		
		// 색칠오브젝트 Hide State
		string	sAnimationMode = mInfoController.GetStringData("Event_5_13_AnimationMode");
		if(sAnimationMode == "N")
		{
			HideColorObject();
		}
		
		// 몬스터 위험상황 - 사운드 호출때문에 이걸로 체크하고 싸운드 처리함
		CheckDangerModeForSound();
	}

	public void CheckDangerModeForSound()
	{
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		string	sAppearMonster = mMngMonster.GetCurrentEnableMonster();
		if(sAppearMonster == string.Empty)
		{
			// 몬스터 없을때 처리
			string	sAnimationMode = mInfoController.GetStringData("Event_5_13_AnimationMode");
			// Any non-empty value counts as finished here, both "Y" and "N". So the music also
			// stops while the cut-scene is pending.
			if(sAnimationMode != string.Empty)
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
		else if(sAppearMonster == "Monster_HorrorGirlBase")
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
	
	public void MessagePopupClose()
	{
		
	}
	
	public void PopupSelectResult(string _selectIndex)
	{
		
	}
	
	/// <summary>
	/// "CallPlayer" shows its messages once, and only after the berries are held. Without the
	/// berries it returns before setting the flag, so a later call can still fire.
	/// </summary>
	public void ReceiveEventMessage(string _message)
	{
		if(_message == "CallPlayer")
		{
			// 최초의 메세지 플레이 실행 여부 저장 조회
			string	sCallPlayerFirst = mInfoController.GetStringData("Event_5_4_CallPlayerFirst");
			if(sCallPlayerFirst == string.Empty)
			{
				// Berrie 아이템을 획득했는지 여부
				bool	bGetBerrieItem = mInfoController.ItemEnableGetState("item_5_4_berries");
				if( bGetBerrieItem == false )
				{
					return;
				}
				
				mInfoController.SetStringData("Event_5_4_CallPlayerFirst", "Y");
				
				List<string>	argMessage = new List<string>();
				argMessage.Add( LO.String("event_script_5_4_type_1") );
				argMessage.Add( LO.String("event_script_5_4_type_2") );
				mPlayController.ShowUserMessagePopup(argMessage, null);
			}
		}
	}

	public void SettingDoneListener()
	{
		// 몬스터 조건 처리
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		string	sAppearMonster = mMngMonster.GetCurrentEnableMonster();
		if(sAppearMonster == "Monster_HorrorGirlBase")
		{
			// 캐릭터 타일 스타트 포지션에서 이동
			csCharacterController	mCharController = mPlayerObject.GetComponent<csCharacterController>();
			csCharacterNav			mCharNav = mPlayerObject.GetComponent<csCharacterNav>();
			mCharController.mIsEnable = false;
			// Unlike the other rooms, the player always walks to (3,7) facing down, wherever they
			// stand.
			mCharNav.MoveAndShowDirection(new Vector2(3.0f, 7.0f), "DOWN", gameObject, "FIRSTMOVE");
			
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
		string	sAnimationMode = mInfoController.GetStringData("Event_5_13_AnimationMode");
		// "Y" is written just before leaving for the 5_13 map, so this branch runs once on the
		// return trip and flips the flag to "N".
		if(sAnimationMode == "Y")
		{
			// 최초 플레이 동영상 완성여부에 대한 조건처리
			mInfoController.SetStringData("Event_5_13_AnimationMode", "N");
			
			// Deferred with Invoke rather than called directly. Start saw "Y", not "N", so it did
			// not hide the colour objects.
			Invoke("HideColorObject", 0.0f);
			
			// 캐릭터 아이들 상태로 변경
			csCharacterController	mCharController = mPlayerObject.GetComponent<csCharacterController>();
			mCharController.SetCharAnimStateCompulsion("idle_DOWN");
			
			// 탈옥 완료 체크
			mInfoController.SetStringData("Event_Room_Num1_Clear", "Y");
			
			// Ring 아이템 제거
			mInfoController.SubItemCount( "item_5_9_ring", "1" );
			
			// 그림자 제거
			HideShadowDisable();
			
			// Keypad 조작 가능 (ShowKeyPad())
			mPlayController.SettingEnableKeyPad(true);
			mPlayController.ShowKeyPad();
		}
	}
	
	public void CheckMonsterDangerMode()
	{
		Debug.Log("5_4 = CheckMonsterDangerMode");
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
		Debug.Log("5_4 = MonsterCreateAndAnimFirst");
		if(mMonster != null)
		{
			Destroy(mMonster);
			mMonster = null;
			
			Debug.Log("5_4 = (mMonster != null)");
		}
		
		// The tile controller fetched here is not used by the spawn below.
		GameObject	playController = GameObject.Find("PlayGameController");
		csPlayGameController mMngPlayController = playController.GetComponent<csPlayGameController>();
		csTileController mTileController = mMngPlayController.mMapContainer.GetComponent<csTileController>();
		
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();		
		mMonster = mMngMonster.CreateMonsterHorrorGirlAni();
		
		csMonsterNavAni		mMonsterNav = mMonster.GetComponent<csMonsterNavAni>();
		csCharacterController	mCharacterController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		mMonsterNav.SetStartPositionTile( mCharacterController.mPlayerStartTile );
		// The monster spawns on the player's start tile and walks to (3,9). Its arrival triggers
		// the first conversation.
		mMonster.gameObject.transform.localPosition = mCharacterController.mPlayerStartTile.transform.localPosition;
		
		// 몬스터 포지션
		mMonsterNav.MoveAndShowDirection(new Vector2(3.0f, 9.0f), "back", gameObject, "FIRSTMOVE_MONSTER");
	}
	
	public void MonsterAnimSecond()
	{
		csMonsterNavAni		mMonsterNav = mMonster.GetComponent<csMonsterNavAni>();
		mMonsterNav.MoveAndShowDirection(new Vector2(4.0f, 6.0f), "back", gameObject, "SECONDMOVE_MONSTER");
	}
	
	/// <summary>
	/// Chains the encounter: arrival at (3,9) opens the first conversation, and arrival at (4,6)
	/// opens the second.
	/// </summary>
	public void CharacterMoveDone(string _state)
	{
		if(_state == "FIRSTMOVE_MONSTER")
		{
			List<ConversationData>	argMessage = new List<ConversationData>();
			argMessage.Add( CreateMessageData("DOROCY_SAD", LO.String("event_script_5_4_type_3")) );
			argMessage.Add( CreateMessageData("HORROGIRL", LO.String("event_script_5_4_type_4")) );
			
			mPlayController.ShowCharacterUserMessagePopup(argMessage, gameObject, "FIRST_CONVERSATION");
		}
		else if(_state == "SECONDMOVE_MONSTER")
		{
			List<ConversationData>	argMessage = new List<ConversationData>();
			// The second line is a string key from the 5_2 script set.
			argMessage.Add( CreateMessageData("HORROGIRL", LO.String("event_script_5_2_type_1")) );
			
			mPlayController.ShowCharacterUserMessagePopup(argMessage, gameObject, "SECOND_CONVERSATION");
		}
	}

	public void MessagePopupCloseTag(string _tag = "")
	{
		if(_tag == "FIRST_CONVERSATION")
		{
			// 몬스터 커짐
			mGhostAnimator.SetTrigger("enable");
			AudioController.Play("sound_5_13_fade_in_fade_out");
			// After the first conversation the monster grows, and 1 second later it moves on to
			// (4,6).
			Invoke("MonsterAnimSecond", 1.0f);
		}
		else if(_tag == "SECOND_CONVERSATION")
		{
			Invoke("MoveAnimationMap", 0.0f);
		}
	}

	public void MoveAnimationMap()
	{
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		// Marked disabled before the map change, so on return the girl counts as handled and the
		// dim-music and encounter branches do not run again.
		mMngMonster.SetCurrentDisableMonster( "Monster_HorrorGirlBase" );
		
		Dictionary<string, string>	mapInfo = new Dictionary<string, string>();
		mapInfo.Add("NAME", "TileMap_5_13_generated");
		mapInfo.Add("UserCurrentMapDirection", "DOWN");
		mapInfo.Add("UserCurrentMapPosX", "12");
		mapInfo.Add("UserCurrentMapPosY", "13");
		mInfoController.SetStringData("Event_5_13_AnimationMode", "Y");
		mPlayController.TempMoveMap(mapInfo, true);
	}

	public ConversationData CreateMessageData(string _user, string _message)
	{
		ConversationData	codata = new ConversationData();
		codata.mUserType = _user;
		codata.mMessage = _message;
		return codata;
	}
	
	public void StartDrama()
	{
		
	}

	public void BlackCoverDisableAnimationDone()
	{
		Invoke("OpenDoorMessage", 0.0f);
	}
	
	public void OpenDoorMessage()
	{
		mPlayController.ShowMessagePopup( LO.String("event_object_when_sound_open") );
	}
}
