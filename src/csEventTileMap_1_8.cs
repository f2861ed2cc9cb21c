/*
 * Spawns a skull monster on this map when the stored skull state is "YES". Unlike a spawn in
 * Start, it waits until SettingDoneListener is called. Start caches the player object and the
 * state. SettingDoneListener reads the state again and schedules MonsterCreate 1.5 seconds later.
 * MonsterCreate gets an object by prefab name, parents it under the map container, places it on
 * the player's start tile, and gives it this object's tile controller and the player.
 */
using UnityEngine;

public class csEventTileMap_1_8 : MonoBehaviour
{   
    public GameObject mPlayerObject;
    public GameObject mSkullObject;
    public string mState = string.Empty;
    public Vector2 mStartIndex = Vector2.zero;
    
	// Use this for initialization
	void Start ()
	{
        GameObject playGameObject = GameObject.Find("PlayGameController");
        csGameInfoController infoController = playGameObject.GetComponent<csGameInfoController>();
        csPlayGameController playController = playGameObject.GetComponent<csPlayGameController>();
        mPlayerObject = playController.mPlayerObject;
        
        mState = infoController.GetStringData("CurrentSkullState");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    public void SettingDoneListener()
    {
	    GameObject playGameObject = GameObject.Find("PlayGameController");
        csGameInfoController infoController = playGameObject.GetComponent<csGameInfoController>();
        csPlayGameController playController = playGameObject.GetComponent<csPlayGameController>();
        
        // The state is read again here rather than taken from mState, so a change made after Start
        // still counts.
        string result = infoController.GetStringData("CurrentSkullState");
        if(result == "YES")
        {
            Invoke("MonsterCreate", 1.5f);
        }
    }

    public void MonsterCreate()
    {
	    GameObject playGameObject = GameObject.Find("PlayGameController");
	    mSkullObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterSkullBase");

        csPlayGameController controller = playGameObject.GetComponent<csPlayGameController>();
        mSkullObject.transform.parent = controller.mMapContainer.transform;
        
        csCharacterController characterController = mPlayerObject.GetComponent<csCharacterController>();
        csMonsterNav monsterNav = mSkullObject.GetComponent<csMonsterNav>();
	    monsterNav.mTileController = gameObject.GetComponent<csTileController>();
	    monsterNav.mStartPosition = characterController.mPlayerStartTile;
	    
        // The monster is placed at the start tile's position only once, when it spawns, and is not
        // kept in step afterwards.
        mSkullObject.transform.position = characterController.mPlayerStartTile.transform.position;
        
        csMonster monsterInfo = mSkullObject.GetComponent<csMonster>();
        monsterInfo.mPlayerObject = mPlayerObject;
    }
}
