/*
 * Manages map 5-12's plant monster. Music follows whether the monster controller has a current
 * monster, and setup restores any recorded one. A "CreateMonster" event message spawns the plant
 * at tile (12,13) at most once, gated by two info-controller flags: it fires only while
 * "Event_5_12_MonsterCreated" is empty and "Event_5_12_isMonster_Wait" is "Y". Both flags are
 * rewritten before the spawn, so later messages are ignored. With no monster recorded, the BGM is
 * simply stopped.
 */
using UnityEngine;

public class csEventTileMap_5_12 : MonoBehaviour
{
    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    
    /// <summary>
    /// Spawned plant monster; CreateMonsterBegin returns early while it is set.
    /// </summary>
    public GameObject mMonster;
    
  
    // Use this for initialization
    void Start ()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
        
        // Music is chosen as soon as the controllers are resolved.
        CheckDangerModeForSound();
    }

    public void CheckDangerModeForSound()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();
        
        string monster = eventController.GetCurrentEnableMonster();

        // Only an exact string.Empty means "no monster"; any other value plays the monster track.
        if ( monster == string.Empty )
        {
            csBGMManager.GetInstance().CompusionStopBGM();
        }
        else
        {
            csBGMManager.GetInstance().PlayBGM("BGM_monster");
        }
    }

    public void StartCustomEvent(string _option)
    {
    }
    
    public void SettingDoneListener()
    {
        // Restores whichever monster is recorded as current once setup is done.
        CheckMonsterDangerMode();
    }
    
    public void CheckMonsterDangerMode()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		eventController.CreateCurrentMonster();
    }

    /// <summary>
    /// Only the "CreateMonster" message is handled. Trace: with Created empty and Wait "Y", Wait
    /// becomes "N", Created becomes "Y" and the spawn starts. A second message then finds Created
    /// "Y" and does nothing. If Wait is anything but "Y", nothing is written and no monster
    /// appears.
    /// </summary>
    public void ReceiveEventMessage(string _message)
    {
        if ( _message == "CreateMonster")
        {
            
            string monsterCreated = mInfoController.GetStringData("Event_5_12_MonsterCreated");
            if ( monsterCreated == string.Empty )
            {
                string isMonster_Wait = mInfoController.GetStringData("Event_5_12_isMonster_Wait");
            
                if ( isMonster_Wait == "Y")
                {
                    // The flags are written before CreateMonster, so a repeat message during its
                    // 0.5 s delay is already blocked.
                    mInfoController.SetStringData("Event_5_12_isMonster_Wait", "N");
                    mInfoController.SetStringData("Event_5_12_MonsterCreated", "Y");
                    CreateMonster();
                }
            
            }
        }
    }
    
    /// <summary>
    /// Records the plant as the current monster immediately, then spawns it after 0.5 seconds.
    /// </summary>
    public void CreateMonster()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

        eventController.SetCurrentEnableMonster("Monster_plants_Base");

        Invoke("CreateMonsterBegin", 0.5f);
    }

    public void CreateMonsterBegin()
    {
        if ( mMonster != null)
        {
            return;
        }
        
        // The monster is already recorded by this point, so this switches to "BGM_monster".
        CheckDangerModeForSound();
        
        GameObject thePlayGame = GameObject.Find("PlayGameController");
        
        csPlayGameController theController = thePlayGame.GetComponent<csPlayGameController>();
        
        csTileController theTileController = theController.mMapContainer.GetComponent<csTileController>();
        
        GameObject thePlayer = theController.mPlayerObject;

        // The plant is built from its prefab name and parented under the map container.
        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_plants_Base");
        mMonster.transform.parent = theController.mMapContainer.transform;
        
        
        

        csCharacterController thePlayerController = thePlayer.GetComponent<csCharacterController>();

        csMonsterNav monsterMove = mMonster.GetComponent<csMonsterNav>();
        
        monsterMove.mTileController = this.gameObject.GetComponent<csTileController>();
        // Spawn tile (12,13). The logs only report the lookup result; the spawn position is copied
        // from that tile's transform.
        GameObject currentTile = theTileController.GetGameObjectIndex(12,13);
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

        // Hands the player object to the monster's direction component.
        csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = thePlayer;
    }
}
