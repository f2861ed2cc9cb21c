using UnityEngine;

/// <summary>
/// Floor 5's one monster, shared by every floor-5 room: its prefab name is kept in the game data
/// ("Event_Floor_5_CurrentMonster", "" for none), so the room entered next sees what this room
/// set. CreateCurrentMonster lets that monster follow the heroine in through her start tile; the
/// Create*Ani calls give the scripted (csMonsterNavAni) monsters of the staged encounters.
/// </summary>
public class csEventTileMap_5_MonsterController : MonoBehaviour
{
	public GameObject mMonster;

	void Start()
	{
	}

	void Update()
	{
	}

	csGameInfoController GetInfoController()
	{
		return GameObject.Find("PlayGameController").GetComponent<csGameInfoController>();
	}

	public string GetCurrentEnableMonster()
	{
		return GetInfoController().GetStringData("Event_Floor_5_CurrentMonster");
	}

	public void SetCurrentEnableMonster(string _monster)
	{
		GetInfoController().SetStringData("Event_Floor_5_CurrentMonster", _monster);
	}

	/// <summary>
	/// Only the current monster can be disabled; another name leaves the state as it is.
	/// </summary>
	public void SetCurrentDisableMonster(string _monster)
	{
		if ( GetCurrentEnableMonster() == _monster )
		{
			GetInfoController().SetStringData("Event_Floor_5_CurrentMonster", string.Empty);
		}
	}

	/// <summary>
	/// Rooms call this from Start and from SettingDoneListener; one monster at most per room. It
	/// comes one second later, so the heroine can step off the tile she entered by.
	/// </summary>
	public void CreateCurrentMonster()
	{
		if ( mMonster != null || GetCurrentEnableMonster() == string.Empty )
			return;

		if ( IsInvoking("CreateCurrentMonsterBegin") == false )
		{
			Invoke("CreateCurrentMonsterBegin", 1.0f);
		}
	}

	public void CreateCurrentMonsterBegin()
	{
		string monsterName = GetCurrentEnableMonster();
		if ( mMonster != null || monsterName == string.Empty )
			return;

		csPlayGameController playController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
		GameObject playerObject = playController.mPlayerObject;
		csCharacterController characterController = playerObject.GetComponent<csCharacterController>();

		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString(monsterName);
		mMonster.transform.parent = playController.mMapContainer.transform;

		csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
		monsterNav.mTileController = gameObject.GetComponent<csTileController>();
		monsterNav.mStartPosition = characterController.mPlayerStartTile;

		mMonster.transform.position = monsterNav.mStartPosition.transform.position;

		csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
		monsterDirection.mPlayerObject = playerObject;
	}

	public GameObject CreateMonsterSkullAni()
	{
		return CreateMonsterAni("MonsterSkullBase");
	}

	public GameObject CreateMonsterRabbitAni()
	{
		return CreateMonsterAni("MonsterRabbitBase");
	}

	public GameObject CreateMonsterHorrorGirlAni()
	{
		return CreateMonsterAni("Monster_HorrorGirlBase");
	}

	// A scripted monster on the current map; nobody is its mPlayerObject, so it neither chases
	// nor kills.
	GameObject CreateMonsterAni(string _name)
	{
		csPlayGameController playController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();

		GameObject monster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString(_name);
		monster.transform.parent = playController.mMapContainer.transform;
		return monster;
	}
}
