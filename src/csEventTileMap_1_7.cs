/*
 * Spawns a skull monster on this map one second after start when the stored skull state is "YES".
 * Start caches the player object from the play controller. MonsterCreate switches to monster
 * music, gets an object by prefab name, parents it under the map container and places it on the
 * player's start tile. The monster is given this object's tile controller and the player.
 */
using UnityEngine;

public class csEventTileMap_1_7 : MonoBehaviour
{
    public GameObject mPlayerObject;
    public GameObject mSkullObject;
    public string mState = string.Empty;
    
    public Vector2 mStartIndex = Vector2.zero;
    
    // Use this for initialization
    void Start()
    {
        GameObject playGameObject = GameObject.Find("PlayGameController");
        csGameInfoController infoController = playGameObject.GetComponent<csGameInfoController>();
        csPlayGameController playController = playGameObject.GetComponent<csPlayGameController>();
        mPlayerObject = playController.mPlayerObject;
        
        mState = infoController.GetStringData("CurrentSkullState");
        Debug.LogWarning("CurrentSkullState ::" + mState);
        
        // Only the exact string "YES" triggers the spawn; an empty or any other value leaves the
        // map without a monster.
        if(mState == "YES")
        {
            Invoke("MonsterCreate", 1.0f);
        }  
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    public void MonsterCreate()
    {
        csBGMManager.GetInstance().PlayBGM("BGM_monster");
        
	    GameObject playGameObject = GameObject.Find("PlayGameController");
	    mSkullObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterSkullBase");

        csPlayGameController controller = playGameObject.GetComponent<csPlayGameController>();
        mSkullObject.transform.parent = controller.mMapContainer.transform;
        
        csCharacterController characterController = mPlayerObject.GetComponent<csCharacterController>();
        csMonsterNav monsterNav = mSkullObject.GetComponent<csMonsterNav>();
	    // MonsterCreate reads mPlayerObject, which is only set in Start, and the Invoke delay
	    // makes sure Start has already run.
	    monsterNav.mTileController = gameObject.GetComponent<csTileController>();
	    monsterNav.mStartPosition = characterController.mPlayerStartTile;
	    
        mSkullObject.transform.position = characterController.mPlayerStartTile.transform.position;
        
        csMonster monsterInfo = mSkullObject.GetComponent<csMonster>();
        monsterInfo.mPlayerObject = mPlayerObject;
    }
}
