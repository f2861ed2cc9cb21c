using UnityEngine;

/// <summary>
/// Statue room. Pushing the gargoyle onto (10,7) or (11,7) breaks it and lays the ring bare; taking
/// the ring wakes the horror girl, the floor's monster that 5_4 then meets.
/// </summary>
public class csEventTileMap_5_9 : MonoBehaviour
{
	public GameObject mGargoylObject;
	public GameObject mRingObject;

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

		RefreshTileState();

		CheckDangerModeForSound();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void CheckDangerModeForSound()
	{
		csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		string monster = eventController.GetCurrentEnableMonster();

		if ( monster == string.Empty )
		{
			csBGMManager.GetInstance().CompusionStopBGM();
		}
		else
		{
			csBGMManager.GetInstance().PlayBGM("BGM_monster");
		}
	}

	public void SettingDoneListener()
	{
		CheckMonsterDangerMode();
	}

	public void CheckMonsterDangerMode()
	{
		csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		eventController.CreateCurrentMonster();
	}

	/// <summary>
	/// The ring shows only while the statue is broken and the ring is still there.
	/// </summary>
	public void RefreshTileState()
	{
		string broken = mInfoController.GetStringData("Event_5_9_gargoyl_Broken");
		bool ringLeft = mInfoController.ItemEnableGetState("item_5_9_ring");

		mRingObject.SetActive(broken == "Y" && ringLeft == true);
	}

	/// <summary>
	/// The statue has already saved its broken flag.
	/// </summary>
	public void DoGargoylBroken()
	{
		Animator gargoylAni = mGargoylObject.GetComponent<Animator>();
		gargoylAni.SetTrigger("brake");

		AudioController.Play("sound_2_28_Plaster_mold_down");
		mPlayController.ShakeScreen();

		RefreshTileState();
	}

	/// <summary>
	/// The horror girl is the floor's monster from now on; she appears 1 s later.
	/// </summary>
	public void CreateMonster()
	{
		csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		eventController.SetCurrentEnableMonster("Monster_HorrorGirlBase");

		Invoke("CreateMonsterBegin", 1.0f);
	}

	public void CreateMonsterBegin()
	{
		if ( mMonster != null)
		{
			return;
		}

		CheckDangerModeForSound();

		GameObject thePlayer = mPlayController.mPlayerObject;

		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_HorrorGirlBase");
		mMonster.transform.parent = mPlayController.mMapContainer.transform;

		// She comes in by the door the heroine came in by.
		csCharacterController thePlayerController = thePlayer.GetComponent<csCharacterController>();

		csMonsterNav monsterMove = mMonster.GetComponent<csMonsterNav>();
		monsterMove.mTileController = this.gameObject.GetComponent<csTileController>();
		monsterMove.mStartPosition = thePlayerController.mPlayerStartTile;

		mMonster.transform.position = monsterMove.mStartPosition.transform.position;

		csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
		monsterDirection.mPlayerObject = thePlayer;
	}
}
