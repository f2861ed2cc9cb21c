/*
 * Controls a floor-6 map whose door is locked and whose chasing monster spawns while the
 * first-floor key item does not report enabled. Start locks the door and picks music from the
 * shared danger flag. SettingDoneListener then takes one of two paths. On a visit with an empty
 * flag it spawns the monster at a fixed tile and sets the flag to Y. Once the flag is set, it asks
 * the sibling monster controller for the faster monster after three seconds.
 */
using UnityEngine;

public class csEventTileMap_6_4 : MonoBehaviour {

    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;

    /// <summary>
    /// Holds the monster spawned by TryCreateMonsterBegin; while it is non-null, a second spawn is
    /// blocked.
    /// </summary>
    public GameObject mMonster;
    /// <summary>
    /// Door tile assigned in the Inspector; Start relocks its csItemHaveEvent.
    /// </summary>
    public GameObject mTileDoorObject;

    //컨트롤러에서 엔진이 도는 스크립트
    //자동적으로 cs어쩌구가 컴포넌트 부분이 바로 가져 올 수 있도록 제공하고 있다.

    // Use this for initialization
    void Start()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
        
        
        // This is the same item key that csEventTileMap_6_5 adds when the player receives it.
        bool isChecked = mInfoController.ItemEnableGetState("item_6_5_first_floor_key");        
        if (!isChecked)
        {
            csItemHaveEvent eventState = mTileDoorObject.GetComponent<csItemHaveEvent>();
            eventState.mEventKey = "csEvent_6_4_dangerdoor";
            eventState.mEventState = "LOCK";
            // The refresh applies the new event key and LOCK state to the tile.
            eventState.RefreshEventTileState();

            AudioController.Play("sound_0_18_door_lock");
        }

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
	void Update ()
    {

	}

    //맵이 모두 세팅이 끝나면 이 이벤트가 발동됨.
    public void SettingDoneListener()
    {
        string danger_mode = mInfoController.GetStringData("Event_Floor_6_DangerMode");

        // An empty flag means the danger phase has not yet begun on this floor.
        if (danger_mode == string.Empty)
        {
            //몬스터를 출현 시킨다.
            TryCreateMonsterBegin();
        }
        else
        {
            // With the flag already set, the speed-up variant is used after a three-second delay.
            Invoke("CheckMonsterMode", 3);
        }
    }

    public void CheckMonsterMode()
    {
        csEventTileMap_6_MonsterController eventTileMap_6_MonsterController = this.gameObject.GetComponent<csEventTileMap_6_MonsterController>();
        eventTileMap_6_MonsterController.TryCreateMonsterSpeedUp();
    }

    public void TryCreateMonsterBegin()
    {
        if (mMonster != null)
        {
            return;
        }

        // With the key state on, no monster appears and the danger flag is left untouched.
        bool isChecked = mInfoController.ItemEnableGetState("item_6_5_first_floor_key");
        if (isChecked)
        {
            return;
        }


        //몬스터를 생성한다.
        AudioController.Play("sound_6_20_Each_ghost_move_before");
        // Setting Y here makes the other floor-6 maps play monster music and spawn their own
        // monsters.
        mInfoController.SetStringData("Event_Floor_6_DangerMode", "Y");

        GameObject root = GameObject.Find("PlayGameController");
        csPlayGameController playController = root.GetComponent<csPlayGameController>();
        csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();
        GameObject playerObject = playController.mPlayerObject;

        //몬스터를 생성한다.
        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterGakgiBase");

        mMonster.transform.parent = playController.mMapContainer.transform; //몬스터를 맵의 자식으로 넣어준다.

        //실시간으로 빠르게 몬스터를 움직일 수 있도록 설정한다.
        csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
        // Navigation uses the csTileController on this GameObject, while the start tile below
        // comes from the map container's controller.
        monsterNav.mTileController = this.gameObject.GetComponent<csTileController>();

        // The monster starts at tile index 20,5.
        GameObject startTile = tileController.GetGameObjectIndex(20, 5);
        monsterNav.mStartPosition = startTile;

        mMonster.transform.position = monsterNav.mStartPosition.transform.position;

        //채섞을 몬스터에 넘겨 준다.
        csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = playerObject;
    }

} //class
