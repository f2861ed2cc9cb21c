/*
 * Keeps per-key item counts and a player speed as decimal strings in the csPlayerSecure store.
 * Access goes through a lazily created singleton that survives scene loads. Each read and update
 * goes through csPlayerSecure GetString and SetString, and an empty result counts as a missing
 * key. Adding creates a missing key with the given count, while subtracting returns null for one
 * and never stores a value below zero.
 */
using UnityEngine;

public class csCashItemInfoManager : MonoBehaviour
{
	public static csCashItemInfoManager _instance = null;			// <summary> 인스턴스 </summary>

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	// <summary> 동적 생성함수 </summary>
	public static csCashItemInfoManager GetInstance()
	{
		// On the first call this builds a GameObject holding this component; Awake runs during
		// AddComponent and marks it DontDestroyOnLoad.
		if(_instance == null)
		{
			GameObject obj = new GameObject("CashItemInfoManager");
			obj.AddComponent<csCashItemInfoManager>();

			_instance = obj.GetComponent<csCashItemInfoManager>();
			_instance.CustomInit();
		}
		return _instance;
	}

	// <summary> 초기화 </summary>
	public void CustomInit()
	{
	}

	// <summary> 캐쉬 아이템 수량 </summary>
	public string GetItemCount(string _key)
	{
		string stCount = csPlayerSecure.GetInstance().GetString(_key);
		// A missing key reads as "0", but nothing is written to the store.
		if(stCount == string.Empty)
		{
			stCount = "0";
		}
		return stCount;
	}

	// <summary> 캐쉬 아이템 추가 </summary>
	public string AddItemCount(string _key, string _count)
	{
		string stTotalCount = csPlayerSecure.GetInstance().GetString(_key);
		if(stTotalCount == string.Empty)      // 없을 경우 새로 추가
		{
			csPlayerSecure.GetInstance().SetString(_key, _count);
			return _count;
		}

		// int.Parse throws on text that is not an integer. For example, stored "3" plus "2" saves
		// and returns "5".
		int cnTotal  = int.Parse(stTotalCount);
		int cnCount  = int.Parse(_count);

		cnTotal     += cnCount;
		csPlayerSecure.GetInstance().SetString(_key, cnTotal.ToString());

		return cnTotal.ToString();
	}

	// <summary> 캐쉬 아이템 사용 </summary>
	public string SubItemCount(string _key, string _count)
	{
		string stTotalCount = csPlayerSecure.GetInstance().GetString(_key);
		if(stTotalCount == string.Empty)      // 없을 경우 에러
		{
			// Returns null instead of a count, so callers must check before using the result.
			return null;
		}

		int cnTotal  = int.Parse(stTotalCount);
		int cnCount  = int.Parse(_count);
		
		cnTotal     -= cnCount;
		// Clamped at zero, so stored "3" minus "5" saves and returns "0".
		if(cnTotal < 0)
		{
			cnTotal = 0;
		}
		csPlayerSecure.GetInstance().SetString(_key, cnTotal.ToString());

		return cnTotal.ToString();
	}

	// --------------------------------------------------------------------------------------
	// 변경된 속도 정보
	// --------------------------------------------------------------------------------------
	public string GetCurrentPlayerSpeed()
	{
		string stCurrentSpeed = csPlayerSecure.GetInstance().GetString("CURRENT_PLAYER_SPEED");
		if(stCurrentSpeed == string.Empty)      // 없을 경우 새로 추가
		{
			// The default "15" is written back on first read so that later reads find it stored.
			csPlayerSecure.GetInstance().SetString("CURRENT_PLAYER_SPEED", "15");
			stCurrentSpeed = "15";
		}	
		return stCurrentSpeed;
	}

	public void SetCurrentPlayerSpeed(string _speed)
	{
		csPlayerSecure.GetInstance().SetString("CURRENT_PLAYER_SPEED", _speed);	
	}
}
