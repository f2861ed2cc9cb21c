/*
 * Runs a floor-7 map whose chasing monster has a slow phase and a fast phase, tracked by the flag
 * Event_7_MonsterDangerMode. StartMoveAnimation sets Event_5_15_AnimationMode to Y and moves the
 * player to map TileMap_5_15_generated. When this map next finishes setup with that flag Y, it
 * starts the danger phase: the danger flag is set to Y, the 5_15 flag is reset to N, a slow
 * monster spawns at tile 4,4 and a timer of 30 starts. Later loads with the danger flag Y or YY
 * resume the timer and respawn the monster at the player's start tile, with the speed that flag
 * selects.
 */
using UnityEngine;

public class csEventTileMap_7_1 : MonoBehaviour {

    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;

    /// <summary>
    /// One monster per map instance. Every spawn path returns early while it is set, and
    /// TimerIsDoneListener expects it to be set.
    /// </summary>
    public GameObject mMonster;

	// Use this for initialization
	void Start () {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();

        // Y is the value StartMoveAnimationMain stores before leaving for TileMap_5_15_generated;
        // in that case the character's animation state is reset.
        string anim_mode = mInfoController.GetStringData("Event_5_15_AnimationMode");

        if(anim_mode == "Y")
        {
            csCharacterController charController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            charController.SetCharAnimState();
        }

        GameObject targetCamera = mPlayController.mPlayerCamera;
        csCameraTracking cameraController = targetCamera.GetComponent<csCameraTracking>();

        cameraController.SetOldMode(false);
	}

    //맵이 모두 세팅이 끝나면 이 이벤트가 발동됨.
    public void SettingDoneListener()
    {
        string anim_mode = mInfoController.GetStringData("Event_5_15_AnimationMode");

        if (anim_mode == "Y")
        {
            mPlayController.SettingEnableKeyPad(true);
            mPlayController.ShowKeyPad();
            // The danger phase begins here, and the 5_15 flag is set to N so this branch runs only
            // once.
            mInfoController.SetStringData("Event_7_MonsterDangerMode", "Y");

            mInfoController.SetStringData("Event_5_15_AnimationMode", "N");

            // No listener is passed, so nothing chains after the cover animation.
            mPlayController.mBlackCoverUnderUI.DisableAnimation(null, string.Empty);

            // The monster spawns half a second after setup.
            Invoke("TryCreateMonsterBegin", 0.5f);
        }
        else if (anim_mode=="N")
        {
            //데인져 모드를 체크한다.
            string real_monnster_mode = mInfoController.GetStringData("Event_7_MonsterDangerMode");

            // Only Y and YY mean a danger phase is running. The timer resumes, and the monster is
            // created half a second later.
            if (real_monnster_mode == "Y" || real_monnster_mode == "YY")
            {
                mPlayController.ShowTimerResume(this.gameObject);

                Invoke("CheckMonsterEnable", 0.5f);
            }
        }
    }

    /// <summary>
    /// Promotes the danger phase to YY and retunes the existing monster. The flag is read back
    /// right after being set, so the YY branch is the one expected: speed 3 and path offset 6,
    /// thirty times the slow speed of 0.1.
    /// </summary>
    public void TimerIsDoneListener()
    {
        mInfoController.SetStringData("Event_7_MonsterDangerMode", "YY");
        csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();

        csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();


        string real_monnster_mode = mInfoController.GetStringData("Event_7_MonsterDangerMode");
        Animator animator = monsterDirection.mMonsterSprite.GetComponent<Animator>();
        if(real_monnster_mode=="Y")
        {
            monsterNav.mSpeed = 0.1f;
            animator.speed = 0.1f;
            monsterNav.mFindPathOffset = 3;
        }
        else if(real_monnster_mode == "YY")
        {

            monsterNav.mSpeed = 3;
            animator.speed = 3;
            monsterNav.mFindPathOffset = 6;
        }

        

    }

    /// <summary>
    /// Entry point for the trip to the 5_15 map. Input is blocked and hidden first, then the move
    /// is queued by name.
    /// </summary>
    public void StartMoveAnimation()
    {
        mPlayController.SettingEnableKeyPad(false);

        mPlayController.HideKeyPad();

        Invoke("StartMoveAnimationMain", 0.0f);
    }

    /// <summary>
    /// Y is stored before TempMoveMap, so the flag is already set when this map's Start and
    /// SettingDoneListener read it. The player is placed at tile 4,6 facing right.
    /// </summary>
    public void StartMoveAnimationMain()
    {
        System.Collections.Generic.Dictionary<string, string> tempDic = new System.Collections.Generic.Dictionary<string, string>();

        //만화의 끝으로 이동시킨다.
        tempDic.Add("NAME", "TileMap_5_15_generated");
        tempDic.Add("UserCurrentMapDirection", "RIGHT");
        tempDic.Add("UserCurrentMapPosX", "4");
        tempDic.Add("UserCurrentMapPosY", "6");

        //설정을 세팅해준다.
        mInfoController.SetStringData("Event_5_15_AnimationMode", "Y");

        //캐릭터를 숨기는 작업을 한다. 또는 캐릭터를 포개준다.
        mPlayController.TempMoveMap(tempDic, true);
    }

    /// <summary>
    /// First spawn of the danger phase, at tile index 4,4 of the map container's tile controller,
    /// while navigation uses this GameObject's tile controller. It ends by showing a timer of 30
    /// with this object as its listener; later loads resume that timer through ShowTimerResume.
    /// </summary>
    public void TryCreateMonsterBegin()
    {
        if(mMonster!=null)
        {
            return;
        }

        //몬스터를 생성한다.

        GameObject root = GameObject.Find("PlayGameController");
        csPlayGameController playController = root.GetComponent<csPlayGameController>();
        csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();
        GameObject playerObject = playController.mPlayerObject;


        //몬스터를 생성한다.
        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterGakgiBase");

        mMonster.transform.parent = playController.mMapContainer.transform; //몬스터를 맵의 자식으로 넣어준다.

        //실시간으로 빠르게 몬스터를 움직일 수 있도록 설정한다.
        csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
        monsterNav.mTileController = this.gameObject.GetComponent<csTileController>();

        GameObject startTile = tileController.GetGameObjectIndex(4, 4);
        monsterNav.mStartPosition = startTile;

        mMonster.transform.position = monsterNav.mStartPosition.transform.position;

        //채섞을 몬스터에 넘겨 준다.
        csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = playerObject;


        Animator animator = monsterDirection.mMonsterSprite.GetComponent<Animator>();
        
        // Slow phase: movement and animation are both set to 0.1 so they stay at the same rate,
        // with path offset 3.
        monsterNav.mSpeed = 0.1f;
        animator.speed = 0.1f;

        monsterNav.mFindPathOffset = 3;

        //타이머를 세팅한다.
        mPlayController.ShowTimerUI(30, this.gameObject);


    }

    /// <summary>
    /// Respawn for later loads. The monster starts at the player's mPlayerStartTile instead of tile
    /// 4,4, then gets the speed matching the flag: Y gives 0.1 and offset 3, YY gives 3 and offset
    /// 6.
    /// </summary>
    public void CheckMonsterEnable()
    {
        
        if (mMonster != null)
        {
            return;
        }


        //몬스터를 생성한다.

        GameObject root = GameObject.Find("PlayGameController");
        csPlayGameController playController = root.GetComponent<csPlayGameController>();
        csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();
        GameObject playerObject = playController.mPlayerObject;


        //몬스터를 생성한다.
        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterGakgiBase");

        mMonster.transform.parent = playController.mMapContainer.transform; //몬스터를 맵의 자식으로 넣어준다.

        csCharacterController charController = playerObject.GetComponent<csCharacterController>();

        //실시간으로 빠르게 몬스터를 움직일 수 있도록 설정한다.
        csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
        monsterNav.mTileController = this.gameObject.GetComponent<csTileController>();



        GameObject startTile = charController.mPlayerStartTile;
        monsterNav.mStartPosition = startTile;

        mMonster.transform.position = monsterNav.mStartPosition.transform.position;

        //채섞을 몬스터에 넘겨 준다.
        csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = playerObject;



        string real_monnster_mode = mInfoController.GetStringData("Event_7_MonsterDangerMode");
        Animator animator = monsterDirection.mMonsterSprite.GetComponent<Animator>();
        if (real_monnster_mode == "Y")
        {
            monsterNav.mSpeed = 0.1f;
            animator.speed = 0.1f;
            monsterNav.mFindPathOffset = 3;
        }
        else if (real_monnster_mode == "YY")
        {

            monsterNav.mSpeed = 3;
            animator.speed = 3;
            monsterNav.mFindPathOffset = 6;
        }
    }
} //class
