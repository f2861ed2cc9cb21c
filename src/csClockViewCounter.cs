/*
 * Keeps a label showing the CURRENT_PLAYER_ZEM count, refreshed once per second while enabled.
 * OnEnable cancels any earlier repeat before starting a new one, so repeated enabling never stacks
 * timers. The zero delay fills the label immediately.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csClockViewCounter : MonoBehaviour {
	public UILabel mCountLabel;
	
	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void ClockCheckRepeater()
	{
		string clockCount = csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM");
		mCountLabel.text = clockCount;
	}
	
	public void OnEnable()
	{
		CancelInvoke("ClockCheckRepeater");
		InvokeRepeating("ClockCheckRepeater", 0f, 1f);
	}
	
	public void OnDisable()
	{
		CancelInvoke("ClockCheckRepeater");
	}
}
