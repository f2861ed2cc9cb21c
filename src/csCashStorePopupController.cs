using UnityEngine;

/// <summary>
/// The store popup: mPopupObject shows one tab at a time (charge, lives, speed, hints). This
/// component sits on an object that stays active, so the open button can reach it while the
/// popup is closed.
/// </summary>
public class csCashStorePopupController : MonoBehaviour {
	public GameObject mPopupObject;
	public GameObject mChargeTab;
	public GameObject mHeartTab;
	public GameObject mSpeedTab;
	public GameObject mHintTab;

	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// The store opens on the charge tab. In a play scene the keypad is hidden while it is open.
	/// </summary>
	public void ButtonActionOpen()
	{
		AudioController.Play("sound_0_09_ui_click");
		GameObject playObject = GameObject.Find("PlayGameController");
		if(null != playObject)
		{
			playObject.SendMessage("HideKeyPad");
		}
		mPopupObject.SetActive(true);
		TabActionCharge();
	}
	
	public void ButtonActionClose()
	{
		AudioController.Play("sound_0_09_ui_click");
		mPopupObject.SetActive(false);
		GameObject playObject = GameObject.Find("PlayGameController");
		if(null != playObject)
		{
			playObject.SendMessage("ShowKeyPad");
		}
	}
	
	public void TabActionCharge()
	{
		ShowTab(mChargeTab);
	}
	
	public void TabActionHeart()
	{
		ShowTab(mHeartTab);
	}
	
	public void TabActionSpeed()
	{
		ShowTab(mSpeedTab);
	}
	
	public void TabActionHint()
	{
		ShowTab(mHintTab);
	}
	
	// The others are hidden first, so the hint tab's OnDisable never hides a scroll view that
	// the new tab has just shown.
	private void ShowTab(GameObject _tab)
	{
		mChargeTab.SetActive(false);
		mHeartTab.SetActive(false);
		mSpeedTab.SetActive(false);
		mHintTab.SetActive(false);
		_tab.SetActive(true);
	}
}
