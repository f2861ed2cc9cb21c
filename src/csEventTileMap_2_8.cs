/*
 * Runs a floor-two event built around a repeating song and a mirror. Start caches the controllers,
 * puts the six dolls and the two small dolls in their default animation, opens the bottom tiles,
 * closes the top ones and stops the BGM. SettingDoneListener pans the camera to mTrackingObject
 * and disables the player. Once the camera returns, SoundPlayMugoongWha loops the song and Update
 * kills the player whenever mIsPlayerMove is 0 inside the kill window. Touching the mirror stops
 * the loop and spawns a rabbit monster two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;//use ICollection<T>

public class csEventTileMap_2_8 : MonoBehaviour 
{
	public GameObject mdollType1;
	public GameObject mdollType2;
	public GameObject mdollType3;
	public GameObject mdollType4;
	public GameObject mdollType5;
	public GameObject mdollType6;
	/// <summary>
	/// Guards DollShowPlayer so the show animation and sound run once per map load.
	/// </summary>
	private bool mIsDollShow = false;

	public GameObject mTileTop1;
	public GameObject mTileTop2;
	public GameObject mTileBottom1;
	public GameObject mTileBottom2;


	public GameObject mSmallDoll1;
	public GameObject mSmallDoll2;


	public GameObject mPlayObject;
    public List<GameObject> mDollContainer = new List<GameObject>(); 
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csCharacterController mPlayerController;



	public GameObject mMonster;
	public GameObject mTrackingObject;

	/// <summary>
	/// mIsPlayGameAudio keeps the song loop alive, mIsKillTime marks the deadly part of each loop,
	/// and mIsPlayerDeath stops Update from killing twice.
	/// </summary>
	public bool mIsPlayGameAudio = false;
	public bool mIsKillTime = false;

	public bool mIsPlayerDeath = false;

	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();

		mDollContainer.Add(mdollType1);
		mDollContainer.Add(mdollType2);
		mDollContainer.Add(mdollType3);
		mDollContainer.Add(mdollType4);
		mDollContainer.Add(mdollType5);
		mDollContainer.Add(mdollType6);

		foreach(GameObject ObjDoll in mDollContainer)
		{
			Animator mAni = ObjDoll.GetComponent<Animator>();
			mAni.SetTrigger("default");
		}

		Animator aMini1 = mSmallDoll1.GetComponent<Animator>();
		Animator aMini2 = mSmallDoll2.GetComponent<Animator>();
		aMini1.SetTrigger("default");
		aMini2.SetTrigger("default");

		// Tile Setting for mirror ---> monster
		MonsterStateTileSet(false);

		csBGMManager.GetInstance().CompusionStopBGM();
	}


	/// <summary>
	/// False lets the player onto the two bottom tiles and blocks the top two; true swaps that once
	/// a small doll has moved.
	/// </summary>
	public void MonsterStateTileSet(bool _isDollMoved)
	{
		csTileInfo tileInfo1 = mTileTop1.GetComponent<csTileInfo>();
		csTileInfo tileInfo2 = mTileTop2.GetComponent<csTileInfo>();
		csTileInfo tileInfo3 = mTileBottom1.GetComponent<csTileInfo>();
		csTileInfo tileInfo4 = mTileBottom2.GetComponent<csTileInfo>();

		tileInfo1.mEnableMove = _isDollMoved;
		tileInfo2.mEnableMove = _isDollMoved;
		tileInfo3.mEnableMove = !_isDollMoved;
		tileInfo4.mEnableMove = !_isDollMoved;


	}
	

	public void DollShowPlayer()
	{
		Debug.Log("DollShowPlayer");
		if(mIsDollShow == true)
		{
			return;
		}
		mIsDollShow = true;
		mDollContainer.Add(mdollType1);
		mDollContainer.Add(mdollType2);
		mDollContainer.Add(mdollType3);
		mDollContainer.Add(mdollType4);
		mDollContainer.Add(mdollType5);
		mDollContainer.Add(mdollType6);

		foreach(GameObject ObjDoll in mDollContainer)
		{
			Animator mAni = ObjDoll.GetComponent<Animator>();
			mAni.SetTrigger("show");
		}
		AudioController.Play("sound_2_50_dolls_look_ahead");
	}

	public void ReceiveEventMessage(string _message)
	{
		if(_message == "pass_tile_left")
		{
			string isNowState = mInfoController.GetStringData("pass_tile_left_2_8");
			string isClearEventMirror = mInfoController.GetStringData("Event_2_8_mirror_touch");
			// Each side needs the mirror flag set and its own pass flag still empty, so each small
			// doll moves only once per saved state.
			if(isNowState == string.Empty && isClearEventMirror != string.Empty)
			{
				Animator mAni = mSmallDoll1.GetComponent<Animator>();
				mAni.SetTrigger("move");
				// 상태 변경
				mInfoController.SetStringData("pass_tile_left_2_8","Y");
				MonsterStateTileSet(true);
			}
		}
		
		if(_message == "pass_tile_right")
		{
			Debug.Log("IF ReceiveEventMessage:" + _message );
			string isNowState = mInfoController.GetStringData("pass_tile_right_2_8");
			string isClearEventMirror = mInfoController.GetStringData("Event_2_8_mirror_touch");
			if(isNowState == string.Empty && isClearEventMirror != string.Empty)
			{
				Animator mAni = mSmallDoll2.GetComponent<Animator>();
				mAni.SetTrigger("move");	
				// 상태 변경
				mInfoController.SetStringData("pass_tile_right_2_8","Y");
				MonsterStateTileSet(true);
			}
		}

		if(_message == "Event_Doll_Show")
		{
			DollShowPlayer();
		}
	}


	public void TouchRabbitMirror()
	{
		StopMukungWhaSound();

		// Repeated touches within the delay queue several calls, but CreateRabbitMonster returns
		// once mMonster is set, so only one monster appears.
		Invoke("CreateRabbitMonster", 2.0f);
	}

	public void CreateRabbitMonster()
	{
		if(mMonster != null)
		{
			return;
		}

		GameObject pCcontroller = GameObject.Find("PlayGameController");
		csPlayGameController playController = pCcontroller.GetComponent<csPlayGameController>();

		csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();

		GameObject playerObject = playController.mPlayerObject;
		
		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterRabbitBase");

		mMonster.transform.parent  = playController.mMapContainer.transform;

		csCharacterController charController = playerObject.GetComponent<csCharacterController>();

		csMonsterNav mMonsterMove = mMonster.GetComponent<csMonsterNav>();
		mMonsterMove.mTileController = this.gameObject.GetComponent<csTileController>();
		// The monster starts on the tile at index (6, 4); a null tile is only logged, and its
		// transform is still read below.
		GameObject currentTile = tileController.GetGameObjectIndex(6, 4);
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

	public void SetRabbitSpeed(string _speedoffset)
	{
		if(mMonster == null)
		{
			return;
		}
		
		// The offset multiplies the current speed, so calls compound: two calls with 1.5 leave
		// both navigation and animation at 2.25 times their starting values. float.Parse throws on
		// non-numeric text.
		float fSpeedOffset = float.Parse(_speedoffset);
		csMonsterNav mMonsterMove = mMonster.GetComponent<csMonsterNav>();
		
		mMonsterMove.mSpeed = mMonsterMove.mSpeed * fSpeedOffset;
		
		csMonsterDirection pCmd = mMonster.GetComponent<csMonsterDirection>();
		Animator animator = pCmd.mMonsterSprite.GetComponent<Animator>();
		animator.speed = fSpeedOffset * animator.speed;
		Debug.Log("SetRabbitSpeed :" + _speedoffset);
	}


	public void SettingDoneListener()
	{
		AudioController.Play("sound_0_18_door_lock");
		StartCameraTracking();
	}

	public void StartCameraTracking()
	{
		csEvent_2_8_camera pTr = mTrackingObject.GetComponent<csEvent_2_8_camera>();

		GameObject pCamera = mPlayController.mPlayerCamera;
		csCameraTracking pCcamera = pCamera.GetComponent<csCameraTracking>();

		Animator aniNow = mTrackingObject.GetComponent<Animator>(); 
		aniNow.SetTrigger("default");
		// The player stays disabled until EndCameraListener re-enables it; ChangeTarget receives
		// this object and the name StartCameraListener along with a two-second value.
		pCcamera.ChangeTarget(mTrackingObject, 2.0f, this.gameObject, "StartCameraListener");

		csCharacterController pPlayer = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		pPlayer.mIsEnable = false;
	}



	public void StartCameraListener()
	{
		Debug.Log("StartCameraListener");
		Animator aniNow = mTrackingObject.GetComponent<Animator>(); 
		aniNow.SetTrigger("tracking");
	}

	public void EndCameraTracking()
	{
		Debug.Log("EndCameraTracking");
		GameObject pCamera = mPlayController.mPlayerCamera;
		csCameraTracking pCcamera = pCamera.GetComponent<csCameraTracking>();

		pCcamera.ChangeTarget(mPlayController.mPlayerObject, 1.0f, this.gameObject, "EndCameraListener");
		Animator aniNow = mTrackingObject.GetComponent<Animator>(); 
		aniNow.SetTrigger("default");

	}

	public void EndCameraListener()
	{
		csCharacterController pPlayer = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		pPlayer.mIsEnable = true;
		Debug.Log("EndCameraListener");
		mIsPlayGameAudio = true;
		SoundPlayMugoongWha();
	}

	public void SoundPlayMugoongWha()
	{
		// Each run queues the next run eight seconds later and opens the kill window at five
		// seconds, so in every cycle seconds 0 to 5 are safe and 5 to 8 are deadly. Clearing
		// mIsPlayGameAudio ends the chain at its next run.
		if(mIsPlayGameAudio == true)
		{
			mIsKillTime = false;
			AudioController.Play("mugunghwa_audio");
			Invoke("SoundPlayMugoongWha", 8.0f);
			Invoke("StartKillTime", 5.0f);
		}
	}

	public void StartKillTime()
	{
		mIsKillTime = true;
	}

	public void StopMukungWhaSound()
	{
		// Both queued invokes are cancelled so that no pending run restarts the song or reopens
		// the kill window after the mirror is touched.
		CancelInvoke("SoundPlayMugoongWha");
		CancelInvoke("StartKillTime");
		if(AudioController.IsPlaying("mugunghwa_audio"))
		{
			AudioController.Stop("mugunghwa_audio");
		}
		mIsKillTime = false;
	}

	void Update () 
	{
		// After a kill the loop is cancelled and mIsPlayerDeath stays true, so Update does not
		// kill again in this map load.
		if(mPlayerController.mIsPlayerMove == 0 && mIsKillTime == true && mIsPlayerDeath == false)
		{
			mPlayerController.CharacterDie("Default", 0.2f);
			mIsPlayGameAudio = false;
			if(AudioController.IsPlaying("mugunghwa_audio"))
			{
				AudioController.Stop("mugunghwa_audio");
			}
			CancelInvoke("SoundPlayMugoongWha");
			CancelInvoke("StartKillTime");
			mIsPlayerDeath = true;
		}
		else
		{
		
		}
	}
}
