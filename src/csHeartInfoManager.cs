/*
 * Keeps a lasting heart count, saved as a string through csPlayerSecure, and refills it one heart
 * per cooldown up to mMaxCount. GetInstance creates a single object on demand that survives scene
 * loads and starts a once-per-second loop. While the count is below the cap, the loop counts
 * mCount down and adds a heart when it reaches zero. DataRefreshFromServer compares a fetched
 * server time with the stored time, grants hearts for the cooldowns that have passed, and restarts
 * the countdown from the leftover seconds.
 */
using UnityEngine;
using System.Collections;

public class csHeartInfoManager : MonoBehaviour
{
    /// <summary>
    /// Length of the cooldown in loop ticks. Because the loop runs once per second, this is the
    /// number of seconds per heart.
    /// </summary>
    private int mCoolDelayHP = 600;
    private int mCount = 600;
    
    public int mMaxCount = 5;
	
	public static csHeartInfoManager _instance = null;

	void Awake()
	{
	    DontDestroyOnLoad(transform.gameObject);
	}

	public static csHeartInfoManager GetInstance()
	{
		if(_instance == null)
        {
			GameObject newObject = new GameObject("HeartInfoManager");
			newObject.AddComponent<csHeartInfoManager>();
			// Awake runs when the component is added and calls DontDestroyOnLoad. CustomInit has
			// to run once here to start the refill loop.
			_instance = newObject.GetComponent<csHeartInfoManager>();
			_instance.CustomInit();
		}
		
		return _instance;
    }
    
    public void CustomInit()
    {
        mCount = mCoolDelayHP;
        InvokeRepeating("UpdateLoopFunc", 0.0f, 1.0f);
    }
    
    void Update()
    {
    }

    public string GetHeartCount()
    {
        string hpString = csPlayerSecure.GetInstance().GetString("CurrentUserHeartCount");    
        // An empty stored count means first use, so it is set to mMaxCount and saved.
        if(hpString == string.Empty)
        {
            csPlayerSecure.GetInstance().SetString("CurrentUserHeartCount", mMaxCount.ToString());
            hpString = mMaxCount.ToString();
        }
        
        return hpString;
    }
    
    public void AddHeartCount(string _count)
    {
        Debug.Log("Robin AddHeartCount" + _count);
        string hpString = GetHeartCount();
        // No cap is applied here: adding 3 to 4 stores 7, even when mMaxCount is 5.
        int newHP = int.Parse(_count) + int.Parse(hpString);
        SetHeartCount(newHP.ToString());
    }
    
    private void SetHeartCount(string _count)
    {
        csPlayerSecure.GetInstance().SetString("CurrentUserHeartCount", _count);
    }
    
    public void SubHeartCount(string _count)
    {
        string hpString = GetHeartCount();
        int prevHP = int.Parse(hpString);
        prevHP = prevHP - int.Parse(_count);
        // The result is clamped at zero, so removing 3 from 2 stores 0.
        if(prevHP < 0)
        {
            prevHP = 0;
        }
        
        SetHeartCount(prevHP.ToString());
    }

    private void UpdateLoopFunc()
    {
        string hpString = GetHeartCount();
        int currentHP = int.Parse(hpString);
        
        if(currentHP >= mMaxCount)
        {
            mCount = mCoolDelayHP;    
            return;
        }
        
        mCount--;
        if(mCount <= 0)
        {
            mCount = mCoolDelayHP;
            string timerString = csPlayerSecure.GetInstance().GetString("CurrentTimerFromServer");    
            // Moving the stored server time forward by one cooldown matches the heart granted
            // locally, so a later server refresh does not count that interval again.
            if(!timerString.Equals(string.Empty))
            {
                double dTimer = double.Parse(timerString);
                dTimer = dTimer + mCoolDelayHP;
                csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", dTimer.ToString());
            }
            
            if(currentHP < mMaxCount)
            {
                GetInstance().AddHeartCount("1");
            }
        }
    }
    
    public void ServerTimeRefresh()
    {
        StartCoroutine("DataRefreshFromServer");
    }
    
    public IEnumerator DataRefreshFromServer()
    {
        WWW connect = new WWW("http://ad.gamestudio.example/project/princess/timer.php");
        yield return connect;
        string resultString = connect.text;
        
        string prevTime = csPlayerSecure.GetInstance().GetString("CurrentTimerFromServer");
        if(prevTime.Equals(string.Empty))
        {
            prevTime = "0";  
        }
        
        double nPrevTime = double.Parse(prevTime);
        double nCurrentTime = double.Parse(resultString);
        // Example: a stored time of 1000 and a server time of 2500 give 1500 seconds. That makes
        // addValue 2.5, truncated to 2 hearts, with 300 seconds left over.
        double dDeferenceValue = nCurrentTime - nPrevTime;
        double addValue =  dDeferenceValue / mCoolDelayHP;
        int remainderValue = (int)(dDeferenceValue % mCoolDelayHP);
        
        string heartCount = GetInstance().GetHeartCount();
        int nAddValue = (int)addValue;
        int nHeartCount = int.Parse(heartCount);
        
        if(nHeartCount < mMaxCount)
        {
            if(nAddValue > 0)
            {
                // If the hearts earned would pass the cap, only enough to reach it are added, and
                // the stored time jumps to the server time, so any extra time is dropped.
                if(nAddValue + nHeartCount > mMaxCount)
                {
                    GetInstance().AddHeartCount((mMaxCount - nHeartCount).ToString());
                    csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", resultString);
                    mCount = mCoolDelayHP;
                }
                else
                {
                    GetInstance().AddHeartCount(nAddValue.ToString());
                    
                    // Otherwise the stored time becomes the server time minus the leftover, for
                    // example 2500 - 300 = 2200, and the countdown resumes at 600 - 300 = 300
                    // seconds.
                    csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", (nCurrentTime - remainderValue).ToString());
                    
                    mCount = mCoolDelayHP - remainderValue;
                    if(mCount <= 0)
                    {
                        mCount = 0;    
                    }
                }
            }
            else
            {
                mCount = mCoolDelayHP - remainderValue;
                if(mCount <= 0)
                {
                    mCount = 0;    
                }
            }
        }
        else
        {
            // 하트 초기화
            csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", resultString);
            mCount = mCoolDelayHP;
        }
    }
    
    public string GetChargeCount()
    {
        return mCount.ToString();
    }
}
