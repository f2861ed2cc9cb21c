/*
 * Spawns the floor-6 chasing monster on request from the map event scripts on the same GameObject.
 * Both methods place a MonsterGakgiBase prefab under the map container, on the tile held in the
 * player's mPlayerStartTile. They give it this object's csTileController for navigation and set
 * the player as its chase target. The speed-up variant also sets movement and animation speed to
 * 1.8 and the path offset to 4. mMonster guards both methods, so each controller instance spawns
 * at most one monster.
 */
using UnityEngine;

public class csEventTileMap_6_MonsterController : MonoBehaviour {

    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    /// <summary>
    /// Set by either spawn method; while it is non-null, further requests return at once.
    /// </summary>
    public GameObject mMonster;

    // Use this for initialization
    void Start()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
    }
	
    public void TryCreateMonster()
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

        // The monster appears on the tile that the player's mPlayerStartTile refers to, not at a
        // fixed index.
        GameObject startTile = charController.mPlayerStartTile;
        monsterNav.mStartPosition = startTile;

        mMonster.transform.position = monsterNav.mStartPosition.transform.position;

        //채섞을 몬스터에 넘겨 준다.
        csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = playerObject;
    }

    public void TryCreateMonsterSpeedUp()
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

        Animator animator = monsterDirection.mMonsterSprite.GetComponent<Animator>();

        // Nav speed and animator speed get the same 1.8 here. TryCreateMonster leaves both as the
        // spawned object provides them.
        monsterNav.mSpeed = 1.8f;
        animator.speed = 1.8f;

        // Here mFindPathOffset becomes 4; csEventTileMap_7_1 uses 3 for its slow monster and 6 for
        // its fast one.
        monsterNav.mFindPathOffset = 4;
    }

}
