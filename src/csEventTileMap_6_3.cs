/*
 * Runs two scripted scenes on a floor-6 map, each tracked by a string flag in the game-info store
 * so progress survives the map loads the scenes request. Event messages start a scene with a
 * popup. Closing a tagged popup, finishing a tagged character move or finishing map setup advances
 * it, with each step queued by name through Invoke. Scene one's flag goes empty, Y, N, NN across
 * two loads (TempMoveMap, then CurrentLoadMap); scene two's goes empty, Y, N across one. Start and
 * SettingDoneListener both read the flags, so each flag is written before the load that depends on
 * it.
 */
using UnityEngine;

public class csEventTileMap_6_3 : MonoBehaviour {

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	/// <summary>
	/// Camera target for scene one's opening shot; Start never sets it, so it has to be assigned in
	/// the Inspector.
	/// </summary>
	public GameObject mCurrentFixCameraTile;
	/// <summary>
	/// Cached in Start from the player object; scene one sets its mIsEnable to false and later
	/// reactivates its GameObject.
	/// </summary>
	public csCharacterController mPlayerController;

    //컨트롤러에서 엔진이 도는 스크립트
    //자동적으로 cs어쩌구가 컴포넌트 부분이 바로 가져 올 수 있도록 제공하고 있다.

	// Use this for initialization
	void Start () {
        // Every later call depends on an object named PlayGameController existing; Find returns
        // null otherwise and the GetComponent calls below throw.
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();

        mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();



        // Y means the map was loaded for scene one's replay and N means the replay has just
        // finished. Any other value, empty or NN, falls through to scene two's check.
        string anim_mode = mInfoController.GetStringData("Event_6_3_AnimationMode_1");

        GameObject targetCamera = mPlayController.mPlayerCamera;
        csCameraTracking cameraController = targetCamera.GetComponent<csCameraTracking>();

        if (anim_mode == "Y")
        {
            // The Y branch uses the old camera mode and aims the camera at the fixed tile, passing
            // 20; the player is frozen until SettingDoneListener moves it.
            cameraController.SetOldMode(true);
            AnimationType1_1_Start();
        }
        else if (anim_mode == "N")
        {

            // After the replay the camera is sent back to the player, passing 200 and naming
            // StartCameraListener, which is empty, as the callback.
            cameraController.ChangeTarget(mPlayController.mPlayerObject, 200, this.gameObject, "StartCameraListener");
            cameraController.SetOldMode(false);
        }
        else
        {
            // Scene two's flag is only consulted here when scene one's flag is neither Y nor N.
            anim_mode = mInfoController.GetStringData("Event_6_3_AnimationMode_2");

            if (anim_mode == "Y")
            {
                // Forces the player to face up on the load that scene two requested.
                mPlayerController.SetCharAnimStateCompulsion("idle_UP");
            }

            cameraController.SetOldMode(false);

        }

        // A non-empty danger flag, which csEventTileMap_6_4 sets to Y when it spawns its monster,
        // selects the monster BGM; an empty flag stops the music.
        string danger_mode = mInfoController.GetStringData("Event_Floor_6_DangerMode");

        if (danger_mode != string.Empty)
        {
            csBGMManager.GetInstance().PlayBGM("BGM_monster");
        }
        else
        {
            csBGMManager.GetInstance().CompusionStopBGM();
        }
	}
	
	// Update is called once per frame
	void Update () {

	}

    //맵이 모두 세팅이 끝나면 이 이벤트가 발동됨.
    public void SettingDoneListener()
    {
        // Runs after map setup, once Start has placed the camera, and continues whichever scene
        // the flags show in progress.
        string anim_mode = mInfoController.GetStringData("Event_6_3_AnimationMode_1");

        if (anim_mode == "Y")
        {
            AnimationType1_1_Done();
        }
        else if (anim_mode == "N")
        {
            mPlayController.SettingEnableKeyPad(true);
            // NN is written at once so the closing message does not repeat. Neither the branches
            // here nor those in Start match NN, and ReceiveEventMessage only restarts scene one on
            // an empty flag.
            mInfoController.SetStringData("Event_6_3_AnimationMode_1", "NN");

            Invoke("AnimationType1_Message3", 0);
        }

        anim_mode = mInfoController.GetStringData("Event_6_3_AnimationMode_2");


        if (anim_mode == "Y")
        {
            mPlayController.SettingEnableKeyPad(true);
            // Resetting to N before the cover animation keeps later loads from replaying scene
            // two's ending.
            mInfoController.SetStringData("Event_6_3_AnimationMode_2", "N");

            // This object is passed as the listener for the end of the cover animation.
            mPlayController.mBlackCoverUnderUI.DisableAnimation(this.gameObject, string.Empty);
        }

        string danger_mode = mInfoController.GetStringData("Event_Floor_6_DangerMode");

        if (danger_mode != string.Empty)
        {
            // After 0.5 seconds the csEventTileMap_6_MonsterController on this same GameObject is
            // asked to spawn; it returns at once if it already holds a monster.
            Invoke("CheckMonsterMode", 0.5f);
        }
    }

    public void CheckMonsterMode()
    {
        // Requires the monster controller component on this GameObject; without it GetComponent
        // returns null and the next call throws.
        csEventTileMap_6_MonsterController eventTileMap_6_MonsterController = this.gameObject.GetComponent<csEventTileMap_6_MonsterController>();
        eventTileMap_6_MonsterController.TryCreateMonster();
    }

    public void BlackCoverDisableAnimationDone()
    {
        Invoke("AnimationType2_Message2", 0.0f);
    }


    /// <summary>
    /// Each trigger starts its scene only while that scene's flag is still empty, so a scene that
    /// has begun is never restarted from here.
    /// </summary>
    public void ReceiveEventMessage(string _message)
    {
        if (_message == "FIRST_MOVE")
        {
            string anim_mode = mInfoController.GetStringData("Event_6_3_AnimationMode_1");

            if (anim_mode == string.Empty)
            {
                // Steps are queued by method name, so renaming any target method breaks the chain
                // without a compile error.
                Invoke("AnimationType1_Message1", 0.0f);
            }
        }
        else if (_message == "SECOND_MOVE")
        {
            string anim_mode = mInfoController.GetStringData("Event_6_3_AnimationMode_2");

            if (anim_mode == string.Empty)
            {
                Invoke("AnimationType2_Message1", 0.0f);
            }
        }
    }

    /// <summary>
    /// These tags match the ones passed to MoveAndShowDirection in AnimationType1_1_Done and
    /// AnimationType_1_2. The first move leads to a message, and the second ends the replay.
    /// </summary>
    public void CharacterMoveDone(string _tag)
    {
        if (_tag == "FIRSTMOVE")
        {
            Invoke("AnimationType1_Message2", 0.0f);
        }
        else if (_tag == "SECONDMOVE")
        {
            Invoke("AnimationType_1_3", 0);
        }
    }

    /// <summary>
    /// Tags are the ones given to ShowCharacterUserMessagePopup; popups tagged NULL match nothing
    /// here and have no follow-up.
    /// </summary>
    public void MessagePopupCloseTag(string _tag)
    {
        if (_tag == "Anim1_message1")
        {
            Invoke("StartAndMoveMap_1", 0.0f);
        }
        else if (_tag == "Anim1_message2")
        {
            Invoke("AnimationType_1_2", 0);
        }
        else if (_tag == "Anim2_message1")
        {
            Invoke("StartAndMoveMap_2", 0.0f);
        }
    }


    /// <summary>
    /// Wraps a speaker key and a message text into one ConversationData entry for the popup lists.
    /// </summary>
    public ConversationData CreateMessageData(string _user, string _message)
    {
        //대화 데이타를 만든다.
        ConversationData tempMessage = new ConversationData();

        tempMessage.mUserType = _user;
        tempMessage.mMessage = _message;

        return tempMessage;
    }

    /// <summary>
    /// The keypad stays disabled from here through both loads until SettingDoneListener handles
    /// flag N.
    /// </summary>
    public void AnimationType1_Message1()
    {
        //메세지 팝업을 띄운다.
        mPlayController.SettingEnableKeyPad(false); //컨트롤을  막고

        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();

        //도로시가 널부러져 있는 모습을 보고 어안이 벙벙했다.
        tempMessageList.Add(CreateMessageData("DOROCY_DIFFICULT", LO.String("event_script_6_3_type_1")));

        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "Anim1_message1");

    }

    /// <summary>
    /// Shown after the FIRSTMOVE walk; closing it starts the second walk.
    /// </summary>
    public void AnimationType1_Message2()
    {
        //나는 갑작스러운 일에 정신이 확 돌았다.
        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_3_type_2")));


        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "Anim1_message2");
    }

    /// <summary>
    /// Closing message of scene one. Its NULL tag has no handler, so nothing follows it.
    /// </summary>
    public void AnimationType1_Message3()
    {
        //나는 갑작스러운 일에 정신이 확 돌았다.
        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();
        tempMessageList.Add(CreateMessageData("DOROCY_FRIGHT", LO.String("event_script_6_3_type_3")));


        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "NULL");
    }

    /// <summary>
    /// Flag Y is stored before the move so the loaded map's Start and SettingDoneListener take the
    /// replay branch. The player enters at tile 2,22 facing left.
    /// </summary>
    public void StartAndMoveMap_1()
    {
        System.Collections.Generic.Dictionary<string, string> tempDic = new System.Collections.Generic.Dictionary<string, string>();

        //만화의 끝으로 이동시킨다.
        tempDic.Add("NAME", "TileMap_6_3_generated");
        tempDic.Add("UserCurrentMapDirection", "LEFT");
        tempDic.Add("UserCurrentMapPosX", "2");
        tempDic.Add("UserCurrentMapPosY", "22");

        //설정을 세팅해준다.
        mInfoController.SetStringData("Event_6_3_AnimationMode_1", "Y");

        //캐릭터를 숨기는 작업을 한다. 또는 캐릭터를 포개준다.
        mPlayController.TempMoveMap(tempDic, true);
    }

    /// <summary>
    /// Runs only for flag Y. The camera watches the fixed tile while the player's mIsEnable is
    /// false.
    /// </summary>
    public void AnimationType1_1_Start()
    {
        //도로시가 처음에 있던 위치를 본다.
        GameObject targetCamera = mPlayController.mPlayerCamera;
        csCameraTracking cameraController = targetCamera.GetComponent<csCameraTracking>();

        cameraController.ChangeTarget(mCurrentFixCameraTile, 20, this.gameObject, "StartCameraListener");
        mPlayerController.mIsEnable = false;
    }

    /// <summary>
    /// Reactivates the player and walks it to tile 2,8, ending facing up; FIRSTMOVE comes back
    /// through CharacterMoveDone.
    /// </summary>
    public void AnimationType1_1_Done()
    {
        mPlayerController.gameObject.SetActive(true); //플레이어가 다시 보이도록 설정한다.
        csCharacterNav charNav = mPlayerController.gameObject.GetComponent<csCharacterNav>();
        charNav.MoveAndShowDirection(new Vector2(2, 8), "UP", this.gameObject, "FIRSTMOVE");
    }

    /// <summary>
    /// Second leg, to tile 4,5 facing right; SECONDMOVE comes back to end the replay.
    /// </summary>
    public void AnimationType_1_2()
    {
        mPlayerController.gameObject.SetActive(true); //플레이어가 다시 보이도록 설정한다.
        csCharacterNav charNav = mPlayerController.gameObject.GetComponent<csCharacterNav>();
        charNav.MoveAndShowDirection(new Vector2(4, 5), "RIGHT", this.gameObject, "SECONDMOVE");
    }

    /// <summary>
    /// Flag N is set before CurrentLoadMap, so the next load returns the camera to the player and
    /// shows the closing message.
    /// </summary>
    public void AnimationType_1_3()
    {
        mInfoController.SetStringData("Event_6_3_AnimationMode_1", "N");
        mPlayController.CurrentLoadMap();
    }

    /// <summary>
    /// Named as the camera callback; it does nothing.
    /// </summary>
    public void StartCameraListener()
    {

    }



    /// <summary>
    /// Starts scene two. The keypad stays off until SettingDoneListener handles flag Y after the
    /// load.
    /// </summary>
    public void AnimationType2_Message1()
    {
        //메세지 팝업을 띄운다.
        mPlayController.SettingEnableKeyPad(false); //컨트롤을  막고

        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();
        tempMessageList.Add(CreateMessageData("DOROCY_DIFFICULT", LO.String("event_script_6_3_type_4")));

        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "Anim2_message1");
    }

    /// <summary>
    /// Two-line final message of scene two. Its NULL tag ends the chain.
    /// </summary>
    public void AnimationType2_Message2()
    {
        //도로시가 남긴 메시지가 보였다.
        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();
        tempMessageList.Add(CreateMessageData("DOROCY_FRIGHT", LO.String("event_script_6_3_type_5")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_3_type_6")));


        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "NULL");
    }

    /// <summary>
    /// Follows the same pattern as StartAndMoveMap_1 but for flag two. Y is stored before the move,
    /// and the player enters at tile 11,4 facing up.
    /// </summary>
    public void StartAndMoveMap_2()
    {
        System.Collections.Generic.Dictionary<string, string> tempDic = new System.Collections.Generic.Dictionary<string, string>();

        //만화의 끝으로 이동시킨다.
        tempDic.Add("NAME", "TileMap_6_3_generated");
        tempDic.Add("UserCurrentMapDirection", "UP");
        tempDic.Add("UserCurrentMapPosX", "11");
        tempDic.Add("UserCurrentMapPosY", "4");

        //설정을 세팅해준다.
        mInfoController.SetStringData("Event_6_3_AnimationMode_2", "Y");


        //캐릭터를 숨기는 작업을 한다. 또는 캐릭터를 포개준다.
        mPlayController.TempMoveMap(tempDic, true);
    }
}
