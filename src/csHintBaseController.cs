/*
 * Lists hints in a reusable grid and unlocks them for zem. Clicking an item either shows it in the
 * diary popup or, if its key in csPlayerSecure is still empty, stores the index in mWaitBuyHint
 * and asks for confirmation. An OK with TRYBUY spends 1 zem, marks the key "Y" and rewraps the
 * grid. With no zem, a NOTENOUGH dialog leads to the charge tab instead. Cancelling a dialog
 * clears the pending index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csHintBaseController : MonoBehaviour {
	public csCashStorePopupController mPopupController;
	public GameObject mScrollViewObject;
	public GameObject mGridObject;
	public csDairyController mDairyController;
	public csReuseGridView mReuseController;
	public csCashShopSecondLayerController mMessageControllerLayer;
	public List<GameObject> mItemContainer = new List<GameObject>();
	
	public string mWaitBuyHint = string.Empty;
	// Use this for initialization
	void Start () 
	{	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void ButtonActionListener(string _index)
	{
		Debug.Log("csHintBaseController Index:" + _index);
	}
	
	public void OnEnable()
	{
		mScrollViewObject.SetActive(true);
	}
	
	public void OnDisable()
	{
		mScrollViewObject.SetActive(false);
	}
	
	public void CurrentSettingData()
	{
		
	}
	
	public void ClearItemList()
	{
		// Items are removed from the front until the list is empty. Destroy only takes effect
		// later in the frame, so DetachChildren then unparents any still-present children from the
		// grid at once.
		while(mItemContainer.Count != 0)
		{
			GameObject itemObject = mItemContainer[0];
			mItemContainer.Remove(itemObject);
			Destroy(itemObject);
		} 
		
		mGridObject.transform.DetachChildren();
	}
	
	// ButtonItemClick
	public void ButtonItemClick(string _index)
	{
		int index = int.Parse(_index);
		List<HintData> tempContainer = mReuseController.GetHintContainer();
		HintData data = tempContainer[index];
		string isUnlock = csPlayerSecure.GetInstance().GetString(data.mKey);
		// An empty string from csPlayerSecure means the hint is locked. Only MessageOKListener
		// sets the key to "Y".
		if(isUnlock == string.Empty)
		{
			mWaitBuyHint = _index;
			mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_7"),gameObject,"TRYBUY");
		}
		else
		{
			Debug.Log("ButtonItemClick " + _index);
			Dictionary<string,string> tempDic = new Dictionary<string, string>();
			
			tempDic.Add("TITLE",data.mTitle);
			tempDic.Add("DATE",data.mDate);
			tempDic.Add("MESSAGE",data.mBody);
			
			mDairyController.ShowDairyData(tempDic);
		}		
		AudioController.Play("sound_0_09_ui_click");		
	}

	public void MessageOKListener(string _result)
	{		
		if(_result == "TRYBUY")
		{
			List<HintData> tempContainer = mReuseController.GetHintContainer();
			HintData data = tempContainer[int.Parse(mWaitBuyHint)];
			string isUnlock = csPlayerSecure.GetInstance().GetString(data.mKey);
		
			string zemCount = csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM");
			int lIntCount = int.Parse(zemCount);
			// mWaitBuyHint is kept when zem is short, so the index is still stored while the
			// NOTENOUGH dialog is open. It is cleared only after a purchase or a cancel.
			if(lIntCount >= 1)
			{
				csPlayerSecure.GetInstance().SetString(data.mKey,"Y");
				csCashItemInfoManager.GetInstance().SubItemCount("CURRENT_PLAYER_ZEM","1");
				mReuseController.WrapContent(true);
				mWaitBuyHint = string.Empty;
			}
			else
			{
				mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_6"),gameObject,"NOTENOUGH");	
			}
		}
		else if(_result == "NOTENOUGH")
		{
			mPopupController.TabActionCharge();
		}
	}
	
	public void MessageCANCELListener(string _type)
	{
		mWaitBuyHint = string.Empty;
	}
}
