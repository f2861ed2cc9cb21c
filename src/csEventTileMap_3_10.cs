/*
 * Spawns a plant monster on a floor-three map when a danger flag is set. Start caches the
 * controllers, runs CheckStateRefresh and plays the floor BGM. If Event_3_10_DangerState is Y, the
 * monster is created 1.5 seconds later, and creating it switches the BGM to the monster track.
 */
using UnityEngine;



public class csEventTileMap_3_10 : MonoBehaviour 
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;

	public csGameInfoController mInfoController;
	public GameObject mMonster;
	
	// Use this for initialization
	void Start () 
	{

		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		CheckStateRefresh();

		csBGMManager.GetInstance().PlayBGM("BGM_floor_3");
	}
	
	public void CheckStateRefresh()
	{
		string dangerState = mInfoController.GetStringData("Event_3_10_DangerState");
		if(dangerState == "Y")
		{
			Invoke("CreatePlantsMonster", 1.5f);
			// Writing NN right away uses up the flag, so reloading the map does not spawn again,
			// even before the delayed spawn has run.
			mInfoController.SetStringData("Event_3_10_DangerState","NN");
		}
	}

	public void CreatePlantsMonster()
	{
		// Only one monster per map load; a second call keeps the existing one.
		if(mMonster != null)
		{
			return;
		}
		csBGMManager.GetInstance().PlayBGM("BGM_monster");
		GameObject pCcontroller = GameObject.Find("PlayGameController");
		csPlayGameController playController = pCcontroller.GetComponent<csPlayGameController>();
		
		csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();
		
		GameObject playerObject = playController.mPlayerObject;
		
		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_plants_Base");
		
		mMonster.transform.parent  = playController.mMapContainer.transform;
		
		csCharacterController charController = playerObject.GetComponent<csCharacterController>();
		
		csMonsterNav mMonsterMove = mMonster.GetComponent<csMonsterNav>();
		mMonsterMove.mTileController = this.gameObject.GetComponent<csTileController>();
		// The monster starts on the tile at index (1, 4); a null tile is only logged before its
		// transform is read.
		GameObject currentTile = tileController.GetGameObjectIndex(1, 4);
		if(currentTile == null)
		{
			Debug.Log("currentTile == null");
		}
		else
		{
			Debug.Log("currentTile == not null");
			
		}
		mMonsterMove.mStartPosition = currentTile;
		mMonster.transform.position = mMonsterMove.mStartPosition.transform.position;
		
		
		csMonsterDirection pCmd = mMonster.GetComponent<csMonsterDirection>();
		pCmd.mPlayerObject = playerObject;
	}
}
