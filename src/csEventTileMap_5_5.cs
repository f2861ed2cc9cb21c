using UnityEngine;

/// <summary>
/// Event script for the fourth room. It has no staged encounter, only visuals and music tied to the
/// 5_11 cut-scene flag.
/// </summary>
public class csEventTileMap_5_5 : MonoBehaviour
{
	/** !단말 변수: 플레이 게임 오브젝트 */
	public GameObject 	            mPlayObject;
	
	/** !단말 변수: 플레이 게임 컨트롤러 */
	public csPlayGameController     mPlayController;
	
	/** !단말 변수: 정보 컨트롤러 */
	public csGameInfoController     mInfoController;
	
	/** !단말 변수: 색칠 오브젝트 List5 */
	public GameObject				mColorObject5;
	
	/** !단말 변수: 색칠 오브젝트 List6 */
	public GameObject				mColorObject6;
	
	/** !단말 변수: 색칠 오브젝트 List7 */
	public GameObject				mColorObject7;
	
	/** !단말 변수: 색칠 오브젝트 List12 */
	public GameObject				mColorObject12;
	
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		
		// 색칠오브젝트 Hide State
		RefreshState();
		
		// 몬스터 위험상황 - 사운드 호출때문에 이걸로 체크하고 싸운드 처리함
		CheckDangerModeForSound();
	}
	
	public void CheckDangerModeForSound()
	{
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		string	sAppearMonster = mMngMonster.GetCurrentEnableMonster();
		if(sAppearMonster == string.Empty)
		{
			// 몬스터 없을때 처리
			string	sAnimationMode = mInfoController.GetStringData("Event_5_11_AnimationMode_1");
			// Any non-empty value counts as finished and stops the music. This room has no
			// separate calmer track.
			if(sAnimationMode != string.Empty)
			{
				// 패닉 모드 사운드 Hide
				csBGMManager.GetInstance().CompusionStopBGM();
			}
			else
			{
				// 패닉 모드 사운드 Play
				csBGMManager.GetInstance().PlayBGM("BGS_floor5_creepy");
			}
		}
		else
		{
			// 배경음 정지 및 몬스터 사운드 Play
			csBGMManager.GetInstance().PlayBGM("BGM_monster");
		}
	}
	
	public void RefreshState()
	{
		string	sAnimationMode = mInfoController.GetStringData("Event_5_11_AnimationMode_1");
		// Same rule as the music check: any non-empty value hides the four colour objects.
		if(sAnimationMode != string.Empty)
		{
			mColorObject5.SetActive(false);
			mColorObject6.SetActive(false);
			mColorObject7.SetActive(false);
			mColorObject12.SetActive(false);
		}
	}

	public void SettingDoneListener()
	{
		CheckMonsterDangerMode();
	}
	
	public void CheckMonsterDangerMode()
	{
		// 몬스터가 없을 때
		csEventTileMap_5_MonsterController	mMngMonster = gameObject.GetComponent<csEventTileMap_5_MonsterController>();
		// 몬스터 출몰 - EventTile마다 별도 연출
		mMngMonster.CreateCurrentMonster();
	}
}
