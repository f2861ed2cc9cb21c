/*
 * Drives the map 5-11 events. A stored light-off flag hides two candles and enables shadows, a
 * picture object animates a skull, and a skull monster can be spawned at tile (10,4). When
 * "Event_5_11_AnimationMode_1" is "Y", the player walks to (7,4) after setup and a message popup
 * appears. Closing it chains a sitting pose, two conversations, a second picture animation and a
 * black cover, then reloads the map; each popup's tag selects the next step in
 * MessagePopupCloseTag. DispatchAnimationEvent turns the light off and then spawns the monster.
 * Music follows the monster controller's current-monster record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEventTileMap_5_11 : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start; both controllers below are read from it there.
    /// </summary>
    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    
    /// <summary>
    /// Spawned skull monster; while it is set, CreateMonsterBegin does nothing.
    /// </summary>
    public GameObject mMonster;
    /// <summary>
    /// Candle objects that RefreshState deactivates when the light-off flag is "Y".
    /// </summary>
    public GameObject mCandleObject1;
    public GameObject mCandleObject2;
    
    /// <summary>
    /// Picture whose animator receives the "show" and "show2" triggers.
    /// </summary>
    public GameObject mPictureObject;

    // Use this for initialization
    void Start ()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();

        // Reapplies the stored light state on every load. It also replays the candle-off sound
        // whenever the flag is already "Y".
        RefreshState();

        string animationMode = mInfoController.GetStringData("Event_5_11_AnimationMode_1");
        // Puts the player in the "idle_DOWN" pose before the scripted walk that
        // SettingDoneListener starts.
        if ( animationMode == "Y" )
        {
            csCharacterController theController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            theController.SetCharAnimStateCompulsion("idle_DOWN");
        }
        
        CheckDangerModeForSound();
    }

    /// <summary>
    /// A current monster plays "BGM_monster". With none recorded (exactly string.Empty), the
    /// animation flag chooses "BGM_floor_4_after" or stops the BGM.
    /// </summary>
    public void CheckDangerModeForSound()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();
        
        string monster = eventController.GetCurrentEnableMonster();

        if ( monster == string.Empty )
        {
            string animationMode = mInfoController.GetStringData("Event_5_11_AnimationMode_1");
            if ( animationMode == "Y" )
            {
                csBGMManager.GetInstance().PlayBGM("BGM_floor_4_after");
            }
            else
            {
                csBGMManager.GetInstance().CompusionStopBGM();    
            }
            
            
        }
        else
        {
            csBGMManager.GetInstance().PlayBGM("BGM_monster");
        }
    }

    /// <summary>
    /// Acts only when the flag is "Y": it hides both candles, turns shadows on and plays the candle
    /// sound. Nothing in this class turns the candles back on.
    /// </summary>
    public void RefreshState()
    {
        string isLightOff = mInfoController.GetStringData("Room_5_11_Light_Off");
        if ( isLightOff == "Y")
        {
            mCandleObject1.SetActive(false);
            mCandleObject2.SetActive(false);
            mPlayController.SetEnableShadow(true);
            
            AudioController.Play("sound_5_41_candle_off");
        }
    }
    
    /// <summary>
    /// The flag is stored before RefreshState so the change is applied now and also survives a map
    /// reload.
    /// </summary>
    public void LightTurnOff()
    {
        mInfoController.SetStringData("Room_5_11_Light_Off", "Y");
        RefreshState();
    }

    public void ShowWindowMonster()
    {
        Animator animator = mPictureObject.GetComponent<Animator>();
        animator.SetTrigger("show");
        
        AudioController.Play("sound_5_50_skull_up");
    }
    
    /// <summary>
    /// Records the skull as the current monster at once, so music switches in CreateMonsterBegin;
    /// the spawn itself waits 1 second.
    /// </summary>
    public void CreateMonster()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

        eventController.SetCurrentEnableMonster("MonsterSkullBase");

        Invoke("CreateMonsterBegin", 1.0f);
    }

    public void CreateMonsterBegin()
    {
        if ( mMonster != null)
        {
            return;
        }
        
        CheckDangerModeForSound();
        
        // The emerge sound plays before the guard-free spawn steps that follow.
        AudioController.Play("sound_5_52_skull_emerge");
        
        GameObject thePlayGame = GameObject.Find("PlayGameController");
        
        csPlayGameController theController = thePlayGame.GetComponent<csPlayGameController>();
        
        csTileController theTileController = theController.mMapContainer.GetComponent<csTileController>();
        
        GameObject thePlayer = theController.mPlayerObject;

        // The skull is built from its prefab name and parented under the map container.
        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterSkullBase");
        mMonster.transform.parent = theController.mMapContainer.transform;
        
        
        

        csCharacterController thePlayerController = thePlayer.GetComponent<csCharacterController>();

        csMonsterNav monsterMove = mMonster.GetComponent<csMonsterNav>();
        
        monsterMove.mTileController = this.gameObject.GetComponent<csTileController>();
        // Spawn tile (10,4). The logs only report whether it was found; its transform supplies the
        // spawn position below.
        GameObject currentTile = theTileController.GetGameObjectIndex(10,4);
		if ( currentTile == null )
		{
			Debug.Log("currentTile == null");
		}
		else
		{
			Debug.Log("currentTile == not null");
		}

        monsterMove.mStartPosition = currentTile;

        mMonster.transform.position = monsterMove.mStartPosition.transform.position;

        // This map passes the player to the monster's csMonster component.
        csMonster monsterInfo = mMonster.GetComponent<csMonster>();
        monsterInfo.mPlayerObject = thePlayer;
    }
    
    /// <summary>
    /// The light goes off first, then the monster spawn is deferred through Invoke with zero delay.
    /// </summary>
    public void DispatchAnimationEvent()
    {
        LightTurnOff();
        Invoke("CreateMonster", 0);
    }

    /// <summary>
    /// The scripted walk to (7,4) facing DOWN starts only in animation mode. The recorded monster
    /// is restored in both modes.
    /// </summary>
    public void SettingDoneListener()
    {
        string animationMode = mInfoController.GetStringData("Event_5_11_AnimationMode_1");
        if ( animationMode == "Y" )
        {
            csCharacterNav playerMoveNav = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
            playerMoveNav.MoveAndShowDirection(new Vector2(7.0f,4.0f), "DOWN", this.gameObject, "FIRSTMOVE" );
            
        }
        CheckMonsterDangerMode();
    }
    
    public void CheckMonsterDangerMode()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		eventController.CreateCurrentMonster();
    }


    /// <summary>
    /// Only the first walk is tagged in this map; any other tag is ignored.
    /// </summary>
    public void CharacterMoveDone(string _tag)
    {
        if ( _tag == "FIRSTMOVE")
        {
            Invoke("FindDorocyMessage", 0);
        }
    }

    public void FindDorocyMessage()
    {
        mPlayController.ShowMessagePopup(LO.String("event_script_5_11_type_1"), this.gameObject, "FIND_FIRST_MESSAGE");
    }

    /// <summary>
    /// FIND_FIRST_MESSAGE sets the "seat_down" pose and opens conversation 1 after 0.5 s.
    /// SECOND_CONVERSATION schedules "show2" at 0.5 s and the black cover at 2 s, both timed from
    /// the popup close. THIRD_CONVERSATION reloads the map.
    /// </summary>
    public void MessagePopupCloseTag(string _tag = "")
    {
        if (_tag == "FIND_FIRST_MESSAGE")
        {
            csCharacterController theController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            theController.SetCharAnimStateCompulsion("seat_down");
            
            Invoke("DorocyConversation1", 0.5f);
        }
        else if ( _tag == "SECOND_CONVERSATION")
        {
            Invoke("ShowWindowType2", 0.5f);
            Invoke("UserBlackCorver", 2f);

        }
        else if ( _tag == "THIRD_CONVERSATION")
        {
            Invoke("MoveCurrentLoadMap", 0);
        }
    }

    public void ShowWindowType2()
    {
        Animator animator = mPictureObject.GetComponent<Animator>();
        animator.SetTrigger("show2");

            
        AudioController.Play("sound_5_50_skull_up");
    }

    public void DorocyConversation1()
    {
        List<ConversationData> conversationList = new List<ConversationData>();
        
        conversationList.Add(CreateMessageData("DOROCY_SAD", LO.String("event_script_5_11_type_2")));
        
        mPlayController.ShowCharacterUserMessagePopup(conversationList, this.gameObject, "SECOND_CONVERSATION");
    }
    
    public ConversationData CreateMessageData(string _user, string _message)
    {
        ConversationData retData = new ConversationData();
        retData.mUserType = _user;
        retData.mMessage = _message;
        return retData;
    }

    /// <summary>
    /// Passes this object to the cover animation; BlackCoverEnableAnimationDone below continues
    /// with the second conversation.
    /// </summary>
    public void UserBlackCorver()
    {
        mPlayController.mBlackCoverUnderUI.ShowHideAnimation(this.gameObject, string.Empty);
    }

    public void BlackCoverEnableAnimationDone()
    {
        Invoke("DorocyConversation2", 0);
    }

    public void DorocyConversation2()
    {
        List<ConversationData> conversationList = new List<ConversationData>();
        
        conversationList.Add(CreateMessageData("DOROCY_SAD", LO.String("event_script_5_11_type_3")));
        conversationList.Add(CreateMessageData("DOROCY_SAD", LO.String("event_script_5_11_type_4")));
        
        mPlayController.ShowCharacterUserMessagePopup(conversationList, this.gameObject, "THIRD_CONVERSATION");
    }

    /// <summary>
    /// Reloads the current map, ending the sequence.
    /// </summary>
    public void MoveCurrentLoadMap()
    {
        mPlayController.CurrentLoadMap();
    }
}
