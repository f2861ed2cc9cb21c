/*
 * Refreshes the heart count label once per second while enabled. At or above
 * csHeartInfoManager.mMaxCount the timer label is hidden. Below it, the timer shows the charge
 * count formatted as minutes and seconds.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csHeartViewCounter : MonoBehaviour {
	public UILabel mCountLabel;
	public UILabel mTimerLabel;
	
	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void OnEnable()
	{
		CancelInvoke("CustomUpdate");
		InvokeRepeating("CustomUpdate", 0f, 1f);
	}
	
	public void OnDisable()
	{
		CancelInvoke("CustomUpdate");
	}
	
	public void CustomUpdate()
	{
		csHeartInfoManager instance = csHeartInfoManager.GetInstance();
		string count = instance.GetHeartCount();
		mCountLabel.text = count;
		
		if(int.Parse(count) >= instance.mMaxCount)
		{
			mTimerLabel.gameObject.SetActive(false);
		}
		else 
		{
			mTimerLabel.gameObject.SetActive(true);
			
			string chargeCount = csHeartInfoManager.GetInstance().GetChargeCount();			
			
			mTimerLabel.text = CreateCurrentSaveTimeString(chargeCount);
		}
	}
	
	public string CreateCurrentSaveTimeString(string _count)
	{
		// For example, 125 gives min 2 and sec 5, which formats as "02:05". Minutes are not
		// capped, so 6000 gives "100:00".
		int count = int.Parse(_count);
		int min = count / 60;
		int sec = count % 60;
		
		return string.Format("{0,2:00}:{1,2:00}",min,sec);
	}
}
