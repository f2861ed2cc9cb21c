/*
 * Runs the map 5-10 scene script. On start it resolves the shared play and info controllers, asks
 * the sibling monster controller to restore any recorded monster, and picks background music. When
 * the "Event_5_10_AnimationMode" flag is "Y", SettingDoneListener starts a scripted sequence
 * instead: the devil plays its "first" trigger while the camera follows it. The player then walks
 * four tagged legs interleaved with three conversation popups, each step chained by Invoke from
 * the tag passed back to CharacterMoveDone or MessagePopupCloseTag. The last conversation sets the
 * flag to "N" and reloads the current map. CreateMonster and CreateMonsterBegin spawn a rabbit
 * monster at tile (10,4) on demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEventTileMap_5_10 : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start; the two controller fields below are read from it there, so any
    /// Inspector values are replaced.
    /// </summary>
    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    
    /// <summary>
    /// Taken from the play controller's player object. It is hidden in Start while the animation
    /// flag is "Y" and reactivated by StartPlayerAnimation and the MoveCharacte_ methods.
    /// </summary>
    public csCharacterController mPlayerController;
    
    /// <summary>
    /// Holds the spawned monster. CreateMonsterBegin returns early while this refers to an object,
    /// so repeated calls spawn only one.
    /// </summary>
    public GameObject mMonster;

    /// <summary>
    /// Devil sprite object. It is hidden in Start and shown only by AnimationStart, which drives it
    /// through the "first" and "default" triggers.
    /// </summary>
    public GameObject mDevilObject;

    // Use this for initialization
    void Start ()
    {
        // The controllers must be resolved first, because every later step in Start reads
        // mInfoController or mPlayController.
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
        
        mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();

        // Recreates whichever monster the monster controller has recorded as current, before the
        // music is chosen from that same record.
        CheckMonsterDangerMode();
        
        Animator animator = mDevilObject.GetComponent<Animator>();
        animator.SetTrigger("default");
        
        mDevilObject.SetActive(false);
        
        string mode = mInfoController.GetStringData("Event_5_10_AnimationMode");
        // In animation mode the player stays hidden until StartPlayerAnimation reactivates it
        // partway through the sequence.
        if ( mode == "Y" )
        {
            mPlayerController.gameObject.SetActive(false);
        }
        
        
        CheckDangerModeForSound();
    }

    /// <summary>
    /// Picks music from the monster record. A current monster plays "BGM_monster". Otherwise the
    /// event flag decides: "BGM_floor_4_after" while the sequence is pending, or the BGM is
    /// stopped. Only an exact string.Empty counts as "no monster"; any other value, null included,
    /// selects the monster track.
    /// </summary>
    public void CheckDangerModeForSound()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();
        
        string monster = eventController.GetCurrentEnableMonster();

        if ( monster == string.Empty )
        {
            string mode = mInfoController.GetStringData("Event_5_10_AnimationMode");
            if ( mode == "Y" )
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
    /// Delegates to the csEventTileMap_5_MonsterController on the same GameObject, which must be
    /// present for this and the music check to work.
    /// </summary>
    public void CheckMonsterDangerMode()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		eventController.CreateCurrentMonster();
    }

    /// <summary>
    /// Records the rabbit as the current monster immediately, so the CheckDangerModeForSound call
    /// inside CreateMonsterBegin already switches to monster music. The actual spawn waits 1.5
    /// seconds.
    /// </summary>
    public void CreateMonster()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

        eventController.SetCurrentEnableMonster("MonsterRabbitBase");

        // Invoke takes the method name as a string, so renaming CreateMonsterBegin requires
        // changing this literal too.
        Invoke("CreateMonsterBegin", 1.5f);
    }

    public void CreateMonsterBegin()
    {
        // This guard makes a second CreateMonster call harmless once a monster exists.
        if ( mMonster != null)
        {
            return;
        }
        
        CheckDangerModeForSound();
        
        GameObject thePlayGame = GameObject.Find("PlayGameController");
        
        csPlayGameController theController = thePlayGame.GetComponent<csPlayGameController>();
        
        csTileController theTileController = theController.mMapContainer.GetComponent<csTileController>();
        
        GameObject thePlayer = theController.mPlayerObject;

        // Builds the monster from its prefab name. It is parented under the map container so it
        // lives in the map's hierarchy alongside the tiles.
        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterRabbitBase");
        mMonster.transform.parent = theController.mMapContainer.transform;
        
        
        

        csCharacterController thePlayerController = thePlayer.GetComponent<csCharacterController>();

        csMonsterNav monsterMove = mMonster.GetComponent<csMonsterNav>();
        
        monsterMove.mTileController = this.gameObject.GetComponent<csTileController>();
        // Tile index (10,4) is the spawn tile. The two logs only report whether the lookup found
        // it; the position copy below reads that tile's transform either way.
        GameObject currentTile = theTileController.GetGameObjectIndex(10,4);
		if ( currentTile == null )
		{
			Debug.Log("currentTile == null");
		}
		else
		{
			Debug.Log("currentTile == not null");
		}

        // The start tile is kept on the nav component and also copied to the monster's world
        // position, so both agree at spawn.
        monsterMove.mStartPosition = currentTile;

        mMonster.transform.position = monsterMove.mStartPosition.transform.position;

        // Hands the player object to the monster's direction component.
        csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = thePlayer;
    }

    /// <summary>
    /// In animation mode the sequence starts through Invoke with zero delay rather than a direct
    /// call, and no monster is restored. Otherwise the recorded monster is recreated.
    /// </summary>
    public void SettingDoneListener()
    {
        string mode = mInfoController.GetStringData("Event_5_10_AnimationMode");
        if ( mode == "Y" )
        {
            Invoke("AnimationStart", 0f);
        }
        else
        {
            CheckMonsterDangerMode();
        }
    }

    /// <summary>
    /// Shows the devil and fires "first". StartCameraTracking then also sets "default" and moves
    /// the camera onto the devil.
    /// </summary>
    public void AnimationStart()
    {
        mDevilObject.SetActive(true);
        
        Animator animator = mDevilObject.GetComponent<Animator>();
        animator.SetTrigger("first");

        StartCameraTracking();
    }
    
    /// <summary>
    /// Builds one popup entry from a speaker key and a localized line. The ConverSation_ methods
    /// collect these into the list that the popup shows in order.
    /// </summary>
    public ConversationData CreateMessageData(string _user, string _message)
    {
        ConversationData retData = new ConversationData();
        retData.mUserType = _user;
        retData.mMessage = _message;
        return retData;
    }
    
    /// <summary>
    /// Pans the camera to the devil with 2.0 as the timing argument, naming StartCameraListener as
    /// the callback. It then clears the player's mIsEnable flag for the duration of the scene.
    /// </summary>
    public void StartCameraTracking()
    {
        csEvent_2_8_camera cameraTracking1 = mDevilObject.GetComponent<csEvent_2_8_camera>();
        GameObject camera1 = mPlayController.mPlayerCamera;
        csCameraTracking cameraTracking = camera1.GetComponent<csCameraTracking>();

        Animator animator = mDevilObject.GetComponent<Animator>();
        animator.SetTrigger("default");
        
        cameraTracking.ChangeTarget(mDevilObject, 2.0f, this.gameObject, "StartCameraListener");
        mPlayerController.mIsEnable = false;
    }

    public void StartCameraListener(){
    }
    
    /// <summary>
    /// Pans back to the player with the same timing, and names EndCameraListener as the callback on
    /// this object.
    /// </summary>
    public void EndCameraTracking()
    {
        GameObject camera1 = mPlayController.mPlayerCamera;
        csCameraTracking cameraTracking = camera1.GetComponent<csCameraTracking>();

        cameraTracking.ChangeTarget(mPlayerController.gameObject, 2.0f, this.gameObject, "EndCameraListener");
    }

    
    
    /// <summary>
    /// Continues the walk chain from the tag that csCharacterNav reports. FIRSTMOVE sets the
    /// "search" pose and starts conversation 1. SECONDMOVE leads to leg 3 and THIRDMOVE to leg 4.
    /// FOURTHMOVE starts conversation 2. Unknown tags are ignored.
    /// </summary>
    public void CharacterMoveDone(string _tag)
    {
        if ( _tag == "FIRSTMOVE")
        {
            mPlayerController.SetCharAnimStateCompulsion("search");
            Invoke("ConverSation_1", 1.0f);
        }
        else if ( _tag == "SECONDMOVE")
        {
            Invoke("MoveCharacte_3", 1.0f);
        }
        else if ( _tag == "THIRDMOVE")
        {
            Invoke("MoveCharacte_4", 1.0f);
        }
        else if ( _tag == "FOURTHMOVE")
        {
            Invoke("ConverSation_2", 0.5f);
        }
    }

    /// <summary>
    /// Starts the player's first walk and returns the camera to the player at the same time.
    /// </summary>
    public void DEVIL_FirstAnimationDone()
    {
        Invoke("StartPlayerAnimation", 0.0f );
        EndCameraTracking();
    }

    public void EndCameraListener()
    {
    }
    

    /// <summary>
    /// First leg: reactivate the player, then walk to (8,8) facing LEFT, reporting "FIRSTMOVE" back
    /// to this object.
    /// </summary>
    public void StartPlayerAnimation()
    {
        mPlayerController.gameObject.SetActive(true);
        csCharacterNav playerMove = mPlayerController.gameObject.GetComponent<csCharacterNav>();
        playerMove.MoveAndShowDirection(new Vector2(8.0f, 8.0f), "LEFT", this.gameObject, "FIRSTMOVE");
    }

    /// <summary>
    /// Once the devil's second animation is reported done, the closing three-line conversation
    /// follows.
    /// </summary>
    public void DEVIL_SecondAnimationDone()
    {
        Invoke("ConverSation_3", 0.0f );
    }

    /// <summary>
    /// Continues the chain from the popup tag. The first conversation leads to leg 2 after 1 s, the
    /// second to the devil's "second" trigger, and the third to a map reload. Each literal here
    /// must match the tag passed in the matching ConverSation_ method, character for character.
    /// </summary>
    public void MessagePopupCloseTag(string _tag = "")
    {
        if (_tag == "FIRST_CONVERSATION")
        {
            Invoke("MoveCharacte_2", 1.0f);
        }
        else if (_tag == "SECOND_CONVERSATION")
        {
            Invoke("MoveDevilSecond", 0);
        }
        else if (_tag == "THIRD_CONVERSATOIN")
        {
            Invoke("ReturnCurrentLoadMap", 0);
        }
    }
    
    public void ConverSation_1()
    {
        List<ConversationData> messageList = new List<ConversationData>();
        messageList.Add(this.CreateMessageData("DOROCY",LO.String("event_script_5_10_type_1")));
        mPlayController.ShowCharacterUserMessagePopup(messageList, this.gameObject, "FIRST_CONVERSATION");
    }

    public void ConverSation_2()
    {
        List<ConversationData> messageList = new List<ConversationData>();
        messageList.Add(this.CreateMessageData("DOROCY_HAPPY",LO.String("event_script_5_10_type_2")));
        mPlayController.ShowCharacterUserMessagePopup(messageList, this.gameObject, "SECOND_CONVERSATION");
    }

    public void ConverSation_3()
    {
        List<ConversationData> messageList = new List<ConversationData>();
        messageList.Add(this.CreateMessageData("DEVIL_HAPPY",LO.String("event_script_5_10_type_3")));
        messageList.Add(this.CreateMessageData("DOROCY_HAPPY",LO.String("event_script_5_10_type_4")));
        messageList.Add(this.CreateMessageData("DEVIL",LO.String("event_script_5_10_type_5")));
        
        // The flag is cleared before the final popup, so the reload that follows it starts the map
        // in normal mode and the sequence is not replayed.
        mInfoController.SetStringData("Event_5_10_AnimationMode", "N");
        
        mPlayController.ShowCharacterUserMessagePopup(messageList, this.gameObject, "THIRD_CONVERSATOIN");
    }

    /// <summary>
    /// Legs 2 to 4 each reactivate the player first, then walk to (3,10) LEFT, (3,6) UP and (6,6)
    /// RIGHT, tagged SECONDMOVE, THIRDMOVE and FOURTHMOVE.
    /// </summary>
    public void MoveCharacte_2()
    {
        mPlayerController.gameObject.SetActive(true);
        csCharacterNav playerMove = mPlayerController.gameObject.GetComponent<csCharacterNav>();
        playerMove.MoveAndShowDirection(new Vector2(3.0f, 10.0f), "LEFT", this.gameObject, "SECONDMOVE");
    }
    
    public void MoveCharacte_3()
    {
        mPlayerController.gameObject.SetActive(true);
        csCharacterNav playerMove = mPlayerController.gameObject.GetComponent<csCharacterNav>();
        playerMove.MoveAndShowDirection(new Vector2(3.0f, 6.0f), "UP", this.gameObject, "THIRDMOVE");
    }
    
    public void MoveCharacte_4()
    {
        mPlayerController.gameObject.SetActive(true);
        csCharacterNav playerMove = mPlayerController.gameObject.GetComponent<csCharacterNav>();
        playerMove.MoveAndShowDirection(new Vector2(6.0f, 6.0f), "RIGHT", this.gameObject, "FOURTHMOVE");
    }

    /// <summary>
    /// Fires the devil's "second" trigger; DEVIL_SecondAnimationDone continues the chain from
    /// there.
    /// </summary>
    public void MoveDevilSecond()
    {
        Animator animator = mDevilObject.GetComponent<Animator>();
        animator.SetTrigger("second");
    }

    /// <summary>
    /// Reloads the current map through the play controller, which ends the sequence.
    /// </summary>
    public void ReturnCurrentLoadMap()
    {
        mPlayController.CurrentLoadMap();
    }
}
