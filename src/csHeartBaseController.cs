/*
 * Sells hearts for zem through the cash shop message layer. ButtonActionListener opens a confirm
 * dialog whose type string names the pack. MessageOKListener receives that type back, checks the
 * zem balance, and either trades zem for hearts or opens a NotEnough dialog. Confirming the
 * NotEnough dialog switches the store popup to its charge tab.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csHeartBaseController : MonoBehaviour {
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csCashShopSecondLayerController mMessageControllerLayer;
	public csCashStorePopupController mPopupController;
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		
		if(null != mPlayObject)
		{
			mPlayController = mPlayObject.GetComponent<csPlayGameController>();
			mInfoController = mPlayObject.GetComponent<csGameInfoController>();		
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void ButtonActionListener(string _index)
	{
		Debug.Log("csHeartBaseController Index:" + _index);
		AudioController.Play("sound_0_09_ui_click");
		// Dialog types by index: "0" gives TRYBUY1, "1" gives TRYBUY2 and "2" gives TRYBUY3. Any
		// other index only logs and plays the click sound.
		if(_index == "0")
		{
			mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_3"),gameObject,"TRYBUY1");
		}
		else if(_index == "1")
		{
			mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_4"),gameObject,"TRYBUY2");
		}
		else if(_index == "2")
		{
			mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_5"),gameObject,"TRYBUY3");
		}

	}
	
	public void MessageNotEnoughZem()
	{
		mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_6"),gameObject,"NotEnough");
	}
	
	public void MessageOKListener(string _result)
	{
		if(_result == "NotEnough")
		{
			mPopupController.TabActionCharge();
		}
		else if(_result == "TRYBUY1")
		{
			string zemCount = csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM");
			// The count is parsed with int.Parse, so a non-numeric count throws. For example, with
			// 5 zem TRYBUY1 (cost 3) subtracts 3 and adds 10 hearts, leaving 2. TRYBUY2 (cost 6)
			// would instead open the NotEnough dialog and change nothing.
			int lIntCount = int.Parse(zemCount);
			if(lIntCount >= 3)
			{
				csCashItemInfoManager.GetInstance().SubItemCount("CURRENT_PLAYER_ZEM","3");
				csHeartInfoManager.GetInstance().AddHeartCount("10");	
			}
			else
			{
				MessageNotEnoughZem();
			}
		}
		else if(_result == "TRYBUY2")
		{
			string zemCount = csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM");
			int lIntCount = int.Parse(zemCount);
			if(lIntCount >= 6)
			{
				csCashItemInfoManager.GetInstance().SubItemCount("CURRENT_PLAYER_ZEM","6");
				csHeartInfoManager.GetInstance().AddHeartCount("25");
			}
			else
			{
				MessageNotEnoughZem();
			}
		}
		else if(_result == "TRYBUY3")
		{
			string zemCount = csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM");
			int lIntCount = int.Parse(zemCount);
			if(lIntCount >= 10)
			{
				csCashItemInfoManager.GetInstance().SubItemCount("CURRENT_PLAYER_ZEM","10");
				csHeartInfoManager.GetInstance().AddHeartCount("50");
			}			
			else
			{
				MessageNotEnoughZem();
			}
		}
	}
	
	
	
	public void MessageCANCELListener()
	{
	
	}
}
