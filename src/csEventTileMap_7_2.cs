/*
 * Runs a map event in which two breakable items and a thrown knife react to the player's moves
 * while the shared danger mode is set, and spawns a chasing monster. Its state is kept in string
 * flags on the csGameInfoController of PlayGameController. Start must run before any listener,
 * because it fills the controller references. ReceiveEventMessage sets each flag once, and
 * RefreshObject turns the flags into visible objects and tile locks. SettingDoneListener schedules
 * CheckMonsterEnable, which creates the monster once and sets its speed from the danger mode;
 * TimerIsDoneListener later raises that mode to "YY".
 */
using UnityEngine;

public class csEventTilemap_7_2 : MonoBehaviour {
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	
	public GameObject mDefaultFirst;
	public GameObject mBrokenFirst;
	
	public GameObject mDefaultSecond;
	public GameObject mBrokenSecond;

	public GameObject mKnifeObject;
	public GameObject mMonster;

	public csTileInfo mFirstLockTile;
	public csTileInfo mSecondLockTile;
	
	/// <summary>
	/// Caches the controllers, resets the knife animation and shows the items from their stored
	/// flags, so a reloaded map shows items already broken.
	/// </summary>
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		Animator tAnimator = mKnifeObject.GetComponent<Animator>();
		tAnimator.SetTrigger("default");

		RefreshObject();
	}

	public void ReceiveEventMessage(string _message)
	{
		// Nothing reacts while the danger mode flag is empty. Any other value lets the messages
		// through, including "N".
		string tDangerMode = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		if(tDangerMode == string.Empty)
			return;

		if(_message == "FIRSTMOVE")
		{
			string tDefault = mInfoController.GetStringData("Event_7_2_ItemBroken_1");
			// The empty check makes each break happen once. The flag is set to "Y" before the
			// refresh, so RefreshObject sees it, and the sound plays only on the first FIRSTMOVE.
			if(tDefault == string.Empty)
			{
				mInfoController.SetStringData("Event_7_2_ItemBroken_1", "Y");
				RefreshObject();
				AudioController.Play("sound_7_10_broken_vase");
			}
		}
		else if(_message == "SECONDMOVE")
		{
			string tDefault = mInfoController.GetStringData("Event_7_2_ItemBroken_2");
			if(tDefault == string.Empty)
			{
				mInfoController.SetStringData("Event_7_2_ItemBroken_2", "Y");
				RefreshObject();
				AudioController.Play("sound_7_10_broken_vase");
			}
		}
		else if(_message == "THIRDMOVE")
		{
			string tDefault = mInfoController.GetStringData("Event_7_2_ItemThrowKnife");
			if(tDefault == string.Empty)
			{
				mInfoController.SetStringData("Event_7_2_ItemThrowKnife", "Y");

				// The knife's csMonster component is pointed at the player before the throw
				// trigger fires.
				csMonster tMonsterController =	mKnifeObject.GetComponent<csMonster>();
				tMonsterController.mPlayerObject = mPlayController.mPlayerObject;

				Animator tAnimator = mKnifeObject.GetComponent<Animator>();
				tAnimator.SetTrigger("throw");
				AudioController.Play("sound_3_34_flying_knife");
			}
		}
	}


	/// <summary>
	/// An item shows its broken form and blocks its tile exactly when its flag is "Y". Any other
	/// value, empty included, shows the intact form and lets the tile be entered.
	/// </summary>
	public void RefreshObject()
	{
		string tItem1 = mInfoController.GetStringData("Event_7_2_ItemBroken_1");
		if(tItem1 == "Y")
		{
			mDefaultFirst.SetActive(false);
			mBrokenFirst.SetActive(true);
			mFirstLockTile.mEnableMove = false;
		}
		else
		{
			mDefaultFirst.SetActive(true);
			mBrokenFirst.SetActive(false);
			mFirstLockTile.mEnableMove = true;
		}

		string tItem2 = mInfoController.GetStringData("Event_7_2_ItemBroken_2");
		if(tItem2 == "Y")
		{
			mDefaultSecond.SetActive(false);
			mBrokenSecond.SetActive(true);
			mSecondLockTile.mEnableMove = false;
		}
		else
		{
			mDefaultSecond.SetActive(true);
			mBrokenSecond.SetActive(false);
			mSecondLockTile.mEnableMove = true;
		}
	}
	
	public void SettingDoneListener()
	{
		string monsterEnable = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		// Only "Y" and "YY" resume the timer and schedule the spawn half a second later; "N" or
		// empty spawns nothing.
		if(monsterEnable == "Y" || monsterEnable == "YY")
		{
			mPlayController.ShowTimerResume(gameObject);
			Invoke("CheckMonsterEnable", 0.5f);
		}
	}
	
	public void CheckMonsterEnable()
	{
		// Keeps one monster per instance: once mMonster is set, later calls return without
		// spawning another.
		if(mMonster != null)
			return;
		
		GameObject tPlayObject = GameObject.Find("PlayGameController");
		csPlayGameController tPlayController = tPlayObject.GetComponent<csPlayGameController>();
		csTileController tTileController = tPlayController.mMapContainer.GetComponent<csTileController>();
		GameObject tPlayerObject = tPlayController.mPlayerObject;
		
		mMonster =  csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterGakgiBase");
		
		mMonster.transform.parent = tPlayController.mMapContainer.transform;
		
		
		csCharacterController tCharController = tPlayerObject.GetComponent<csCharacterController>();
		
		csMonsterNav tMonsterNav = mMonster.GetComponent<csMonsterNav>();
		tMonsterNav.mTileController = gameObject.GetComponent<csTileController>();
		
		
		GameObject tStartTile = tCharController.mPlayerStartTile;
		// The monster starts on the player's start tile.
		tMonsterNav.mStartPosition = tStartTile;
		mMonster.transform.position = tMonsterNav.mStartPosition.transform.position;
		
		csMonsterDirection tMonsterDirection = mMonster.GetComponent<csMonsterDirection>();
		tMonsterDirection.mPlayerObject = tPlayerObject;
		
		string tMonsterSpeedModeParam = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		Animator tAnimator = tMonsterDirection.mMonsterSprite.GetComponent<Animator>();
		// Mode "Y" gives a slow monster: speed and animation speed 0.1, path offset 3. Mode "YY"
		// gives a fast one: 3 and offset 6. Any other value leaves the prefab's own settings.
		if(tMonsterSpeedModeParam == "Y")
		{
			tMonsterNav.mSpeed = 0.1f;
			tAnimator.speed = 0.1f;
			tMonsterNav.mFindPathOffset = 3;
		}
		else if(tMonsterSpeedModeParam == "YY")
		{
			tMonsterNav.mSpeed = 3f;
			tAnimator.speed = 3f;
			tMonsterNav.mFindPathOffset = 6;
		}
	}
	
	public void TimerIsDoneListener()
	{
		// Writes "YY" and reads it straight back, so the "YY" branch runs and the monster switches
		// to speed 3 and offset 6. Uses mMonster, so CheckMonsterEnable must have spawned it
		// first.
		mInfoController.SetStringData("Event_7_MonsterDangerMode", "YY");
		
		csMonsterNav tMonsterNav = mMonster.GetComponent<csMonsterNav>();
		
		csMonsterDirection tMonsterDirection = mMonster.GetComponent<csMonsterDirection>();
		
		string tMonsterSpeedModeParam = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		Animator tAnimator = tMonsterDirection.mMonsterSprite.GetComponent<Animator>();
		if(tMonsterSpeedModeParam == "Y")
		{
			tMonsterNav.mSpeed = 0.1f;
			tAnimator.speed = 0.1f;
			tMonsterNav.mFindPathOffset = 3;
		}
		else if(tMonsterSpeedModeParam == "YY")
		{
			tMonsterNav.mSpeed = 3f;
			tAnimator.speed = 3f;
			tMonsterNav.mFindPathOffset = 6;
		}
	}
	
}
