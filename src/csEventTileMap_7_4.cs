/*
 * Handles the map where the chasing monster can be stopped. SettingDoneListener resumes the timer
 * and schedules a single spawn when the shared danger mode is "Y" or "YY". TimerIsDoneListener
 * raises the mode to "YY". MonsterKill sets it to "N", freezes the monster, closes the timer and
 * raises a cover. When the cover reports BlackCoverEnableAnimationDone, the monster is destroyed
 * and the cover is lowered, so a kill spans these two calls in that order.
 */
using UnityEngine;

public class csEventTileMap_7_4 : MonoBehaviour {
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	
	public GameObject mMonster;
	
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}
	
	public void SettingDoneListener()
	{
		string monsterEnable = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		if(monsterEnable == "Y" || monsterEnable == "YY")
		{
			mPlayController.ShowTimerResume(gameObject);
			Invoke("CheckMonsterEnable", 0.5f);
		}
	}
	
	public void CheckMonsterEnable()
	{
		// Spawns at most one monster while mMonster is set.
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
		tMonsterNav.mStartPosition = tStartTile;
		mMonster.transform.position = tMonsterNav.mStartPosition.transform.position;
		
		csMonsterDirection tMonsterDirection = mMonster.GetComponent<csMonsterDirection>();
		tMonsterDirection.mPlayerObject = tPlayerObject;
		
		string tMonsterSpeedModeParam = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		Animator tAnimator = tMonsterDirection.mMonsterSprite.GetComponent<Animator>();
		// "Y" gives speed 0.1 with path offset 3; "YY" gives speed 3 with offset 6.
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
		// Storing "YY" makes the read-back select the fast branch.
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

	public void MonsterKill()
	{
		// "N" is the value csEventTileMap_7_3 looks for to start its scene, and it keeps
		// SettingDoneListener from spawning again.
		mInfoController.SetStringData("Event_7_MonsterDangerMode", "N");
		
		csMonsterNav tMonsterNav = mMonster.GetComponent<csMonsterNav>();
		
		csMonsterDirection tMonsterDirection = mMonster.GetComponent<csMonsterDirection>();
		
		string tMonsterSpeedModeParam = mInfoController.GetStringData("Event_7_MonsterDangerMode");
		Animator tAnimator = tMonsterDirection.mMonsterSprite.GetComponent<Animator>();

		// Speed and animation speed 0 freeze the monster in place while the cover closes.
		tMonsterNav.mSpeed = 0f;
		tAnimator.speed = 0f;
		tMonsterNav.mFindPathOffset = 6;

		mPlayController.mBlackCoverUnderUI.ShowHideAnimation(gameObject, string.Empty);
		mPlayController.mTimerUIController.TimerClose();
	}

	public void BlackCoverEnableAnimationDone()
	{
		// The null check and the reset after Destroy make a repeated callback harmless. They also
		// let a later CheckMonsterEnable spawn a fresh monster.
		if(mMonster != null)
		{
			Destroy(mMonster);
			mMonster = null;
		}
		mPlayController.mBlackCoverUnderUI.DisableAnimation(gameObject, string.Empty);
	}

	public void BlackCoverDisableAnimationDone()
	{
	}

}
