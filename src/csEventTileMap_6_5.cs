/*
 * Runs the floor-6 devil room in two scenes. In the first, the map is loaded again for a search
 * animation and two conversations. In the later clock scene, the player receives the first-floor
 * key. The first scene's flag, Event_6_5_Animation_Done_1, goes empty, Y, N. Y is written before
 * TempMoveMap so the loaded map replays the scene, and N is written before the scripted walk so
 * the following CurrentLoadMap restores normal control. Steps chain through popup close tags and
 * CharacterMoveDone tags, each queued by name with Invoke. A clock-tick sound starts on load and
 * is stopped on disable or when the clock scene begins.
 */
using UnityEngine;

public class csEventTileMap_6_5 : MonoBehaviour {

    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    public csCharacterController mPlayerController;
    /// <summary>
    /// Assigned in the Inspector; receives the default, left and right triggers at fixed points in
    /// the scenes.
    /// </summary>
    public Animator mDevilAnimator;


    //컨트롤러에서 엔진이 도는 스크립트
    //자동적으로 cs어쩌구가 컴포넌트 부분이 바로 가져 올 수 있도록 제공하고 있다.
    
	// Use this for initialization
	void Start () {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();

        mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();



        // With Y the map was loaded for the scene, so the camera uses old mode and the player is
        // frozen. Any other value, including N and empty, gives normal control.
        string anim_mode = mInfoController.GetStringData("Event_6_5_Animation_Done_1");

        GameObject targetCamera = mPlayController.mPlayerCamera;
        csCameraTracking cameraController = targetCamera.GetComponent<csCameraTracking>();

        if(anim_mode == "Y")
        {
            cameraController.SetOldMode(true);
            mPlayerController.mIsEnable = false;
        }
        else
        {
            cameraController.SetOldMode(false);
            mPlayerController.mIsEnable = true;
        }

        // The devil is returned to its default trigger on every load.
        mDevilAnimator.SetTrigger("default");



        AudioController.Play("sound_6_24_clock_tick");
        csBGMManager.GetInstance().PlayBGM("BGM_floor_6_devil_room");
	}

    /// <summary>
    /// IsPlaying guards the Stop, so disabling when the tick has already ended does nothing.
    /// </summary>
    public void OnDisable()
    {
        if(AudioController.IsPlaying("sound_6_24_clock_tick"))
            AudioController.Stop("sound_6_24_clock_tick");
    }

    //다른 곳에서 moveMap에 대한 이벤트를 받은 후 어떤 커스텀 샷을 날릴껀지 에 대한 이벤트
    public void StartCustomEvent(string _option)
    {


    }

    //만약 여기에 캐릭터를 멈춰 주고 싶다면, 컴포넌트 요소 방식을 이용하여 이벤트를 받아서 이 요소를 받을 수 있도록 설정한다.
    public void ItemUseForTileObject(string _key)
    {
       
    }

    //메세지를 팝업한후 
    public void MessagePopupClose()
    {

    }

    //팝업창에 대한 선택 이벤트
    public void PopupSelectResult(string _selectIndex)
    {

    }



    //맵이 모두 세팅이 끝나면 이 이벤트가 발동됨.
    public void SettingDoneListener()
    {
        // Y continues the replay after the load. N enables and shows the keypad on every load,
        // since the flag stays N.
        string anim_mode = mInfoController.GetStringData("Event_6_5_Animation_Done_1");

        if (anim_mode == "Y")
        {
            Invoke("AnimationType1_1_Done", 0.0f);
        }
        else if (anim_mode == "N")
        {
            mPlayController.SettingEnableKeyPad(true);
            mPlayController.ShowKeyPad();
        }


        string danger_mode = mInfoController.GetStringData("Event_Floor_6_DangerMode");

        if (danger_mode != string.Empty)
        {
            // One second after setup, the sibling monster controller spawns a monster if the floor
            // is in danger mode.
            Invoke("CheckMonsterMode", 1);
        }
    }

    public void CheckMonsterMode()
    {
        csEventTileMap_6_MonsterController eventTileMap_6_MonsterController = this.gameObject.GetComponent<csEventTileMap_6_MonsterController>();
        eventTileMap_6_MonsterController.TryCreateMonster();
    }

    /// <summary>
    /// Entry point for the first scene. The keypad is disabled before the load, and the loaded
    /// Start also freezes the player for flag Y.
    /// </summary>
    public void StartAnimation()
    {
        
        mPlayController.SettingEnableKeyPad(false);
        Invoke("StartAndMoveMap_1", 0.0f);
    }

    public void CharacterMoveDone(string _tag)
    {
        if (_tag == "FIRSTMOVE")
        {
            Invoke("Conversation_Type2", 0.0f);
        }
    }

    public void MessagePopupCloseTag(string _tag)
    {
        if (_tag == "Anim1_message1")
        {
            Invoke("AnimMoveFirst", 0.0f);
        }
        else if (_tag == "Anim1_message2")
        {
            Invoke("MoveCurrentLoad", 0.0f);
        }
        else if (_tag == "Anim2_message1")
        {
            Invoke("GetPlayerKeyFromDevil", 0.0f);
        }
    }



    /// <summary>
    /// Y is stored before the move so the loaded map takes the replay branch. The player enters at
    /// tile 2,4 facing down.
    /// </summary>
    public void StartAndMoveMap_1()
    {
        System.Collections.Generic.Dictionary<string, string> tempDic = new System.Collections.Generic.Dictionary<string, string>();

        //만화의 끝으로 이동시킨다.
        tempDic.Add("NAME", "TileMap_6_5_generated");
        tempDic.Add("UserCurrentMapDirection", "DOWN");
        tempDic.Add("UserCurrentMapPosX", "2");
        tempDic.Add("UserCurrentMapPosY", "4");

        //설정을 세팅해준다.
        mInfoController.SetStringData("Event_6_5_Animation_Done_1", "Y");


        //캐릭터를 숨기는 작업을 한다. 또는 캐릭터를 포개준다.
        mPlayController.TempMoveMap(tempDic, true);
    }


    /// <summary>
    /// Plays search_down, then shows the first conversation one second later.
    /// </summary>
    public void AnimationType1_1_Done()
    {
        mPlayerController.SetCharAnimStateCompulsion("search_down");
        Invoke("Conversation_Type1", 1.0f);
    }

    public ConversationData CreateMessageData(string _user, string _message)
    {
        //대화 데이타를 만든다.
        ConversationData tempMessage = new ConversationData();

        tempMessage.mUserType = _user;
        tempMessage.mMessage = _message;

        return tempMessage;
    }
 
    /// <summary>
    /// Its close tag Anim1_message1 leads to AnimMoveFirst. The devil receives the left trigger as
    /// the popup opens.
    /// </summary>
    public void Conversation_Type1()
    {

        //상자안에 있는 누군가의 정체를 굳이 밝히고 싶지 않았다.
        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_1")));

        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "Anim1_message1");

        mDevilAnimator.SetTrigger("left");
    }

    /// <summary>
    /// Seven alternating lines; closing this popup (tag Anim1_message2) calls CurrentLoadMap.
    /// </summary>
    public void Conversation_Type2()
    {

        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();
        
        tempMessageList.Add(CreateMessageData("DEVIL", LO.String("event_script_6_5_type_2")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_3")));
        tempMessageList.Add(CreateMessageData("DEVIL", LO.String("event_script_6_5_type_4")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_5")));
        tempMessageList.Add(CreateMessageData("DEVIL_HAPPY", LO.String("event_script_6_5_type_6")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_7")));
        tempMessageList.Add(CreateMessageData("DEVIL_HAPPY", LO.String("event_script_6_5_type_8")));


        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "Anim1_message2");
    }

    /// <summary>
    /// The flag becomes N before the walk, so the load in MoveCurrentLoad lands in normal mode. The
    /// player walks to tile 5,5 facing right.
    /// </summary>
    public void AnimMoveFirst()
    {
        mInfoController.SetStringData("Event_6_5_Animation_Done_1", "N");
        csCharacterNav charNav = mPlayerController.gameObject.GetComponent<csCharacterNav>();
        charNav.MoveAndShowDirection(new Vector2(5, 5), "RIGHT", this.gameObject, "FIRSTMOVE");
    }

    /// <summary>
    /// Final load of the first scene; Start and SettingDoneListener then see N.
    /// </summary>
    public void MoveCurrentLoad()
    {
        //이 맵으로 돌아와야한다.
        mPlayController.CurrentLoadMap();
    }

    /// <summary>
    /// Clock scene: stops the tick, blocks input, plays the chime and the fade sound, then waits
    /// three seconds before the dialogue.
    /// </summary>
    public void AnimationType2()
    {
        if (AudioController.IsPlaying("sound_6_24_clock_tick"))
        {
           AudioController.Stop("sound_6_24_clock_tick");
        }

        mPlayController.SettingEnableKeyPad(false);



        AudioController.Play("sound_6_25_clock_chime");
        AudioController.Play("sound_5_13_fade_in_fade_out", 100.0f, 1.0f, 0.0f);


        Invoke("AnimationType2_2", 3.0f);
    }

    /// <summary>
    /// Eleven-line dialogue. Its close tag Anim2_message1 hands over the key.
    /// </summary>
    public void AnimationType2_2()
    {
        mDevilAnimator.SetTrigger("right");
        mPlayerController.SetCharAnimStateCompulsion("idle_LEFT");


        System.Collections.Generic.List<ConversationData> tempMessageList = new System.Collections.Generic.List<ConversationData>();

        
        tempMessageList.Add(CreateMessageData("DEVIL", LO.String("event_script_6_5_type_9")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_10")));
        tempMessageList.Add(CreateMessageData("DEVIL", LO.String("event_script_6_5_type_11")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_3")));
        tempMessageList.Add(CreateMessageData("DEVIL", LO.String("event_script_6_5_type_12")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_13")));
        tempMessageList.Add(CreateMessageData("DEVIL", LO.String("event_script_6_5_type_14")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_15")));
        tempMessageList.Add(CreateMessageData("DEVIL", LO.String("event_script_6_5_type_16")));
        tempMessageList.Add(CreateMessageData("DOROCY", LO.String("event_script_6_5_type_17")));
        tempMessageList.Add(CreateMessageData("DEVIL_HAPPY", LO.String("event_script_6_5_type_18")));

        mPlayController.ShowCharacterUserMessagePopup(tempMessageList, this.gameObject, "Anim2_message1");
    }

    /// <summary>
    /// Input comes back here. The plain popup gets no listener, so nothing chains after it. The key
    /// item gets count 1 and is passed to SetItemDiable; it is the same key that csEventTileMap_6_4
    /// checks before locking its door and spawning its monster.
    /// </summary>
    public void GetPlayerKeyFromDevil()
    {
        mPlayController.SettingEnableKeyPad(true);

        AudioController.Play("sound_5_13_fade_in_fade_out");

        mDevilAnimator.SetTrigger("default");

        System.Collections.Generic.List<string> tempMessageList = new System.Collections.Generic.List<string>();

        tempMessageList.Add(LO.String("event_script_6_5_type_19"));
        tempMessageList.Add(LO.String("event_script_6_5_type_20"));
        
        mPlayController.ShowUserMessagePopup(tempMessageList, null, string.Empty);

        mInfoController.AddItemCount("item_6_5_first_floor_key", "1");
        mInfoController.SetItemDiable("item_6_5_first_floor_key");
    }
}
