/*
 * Sells player speed upgrades for zem, from level 15 up to 20, and mirrors the level on six gauge
 * objects. A button opens a TRYBUY confirm dialog quoting the current cost, or a plain message at
 * level 20 or above. An OK with TRYBUY checks the balance and calls AddSpeed, which pays, raises
 * the level by one, relights the gauges and tells the player character to refresh its speed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csSpeedBaseController : MonoBehaviour {
	
	public csCashStorePopupController mPopupController;
	public csCashShopSecondLayerController mMessageControllerLayer;
	public GameObject mSpeedLevelGuage15;
	public GameObject mSpeedLevelGuage16;
	public GameObject mSpeedLevelGuage17;
	public GameObject mSpeedLevelGuage18;
	public GameObject mSpeedLevelGuage19;
	public GameObject mSpeedLevelGuage20;
		
	public List<GameObject> mGuageContainer = new List<GameObject>();
	
	// Use this for initialization
	void Start () 
	{	
		// The gauges are collected in level order 15 to 20, because ShowRefreshGuage lights the
		// first (level − 14) entries.
		mGuageContainer.Add(mSpeedLevelGuage15);
		mGuageContainer.Add(mSpeedLevelGuage16);
		mGuageContainer.Add(mSpeedLevelGuage17);
		mGuageContainer.Add(mSpeedLevelGuage18);
		mGuageContainer.Add(mSpeedLevelGuage19);
		mGuageContainer.Add(mSpeedLevelGuage20);
		
		ShowRefreshGuage();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void ButtonActionListener(string _index)
	{
		AudioController.Play("sound_0_09_ui_click");
		Debug.Log("csSpeedBaseController Index:" + _index);
		string speedLevel = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
		if(int.Parse(speedLevel) >= 20)
		{
			mMessageControllerLayer.ShowMessage(LO.SysString("sys_event_script_type_8"));
		}
		else
		{
			mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_9_1") + GetCurrentCostClock() + LO.SysString("sys_event_script_type_9_2"),gameObject,"TRYBUY");
		}
	}
	
	public void MessageCANCELListener(string _type)
	{
		AudioController.Play("sound_0_09_ui_click");
	}
	
	public void MessageOKListener(string _type)
	{
		AudioController.Play("sound_0_09_ui_click");
		Debug.Log("MESSAGEOKLISTENER:" + _type + "===");
		if(_type == "NOTENOUGH")
		{
			mPopupController.TabActionCharge();
		}
		else if(_type == "TRYBUY")
		{
			string zemCount = csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM");
			Debug.Log("csSpeedBaseController zemCount" + zemCount);
			// The cost is read for the current level before AddSpeed raises it. For example, at
			// level 17 the cost is 6, so 6 zem or more allows the purchase.
			int cost = int.Parse(GetCurrentCostClock());
			if(int.Parse(zemCount) >= cost)
			{
				AddSpeed();
			}
			else
			{
				mMessageControllerLayer.ShowMessageSelect(LO.SysString("sys_event_script_type_6"),gameObject,"NOTENOUGH");					
			}
		}
	}
	
	public void MessageCANCELListener()
	{
		
	}
	
	public void AddSpeed()
	{
		Debug.Log("AddSpeed()");
		// The same cost is computed again before the increment, so the amount charged matches the
		// amount quoted. At 17, for example, 6 zem are subtracted, the level becomes 18 and four
		// gauges light.
		csCashItemInfoManager.GetInstance().SubItemCount("CURRENT_PLAYER_ZEM",GetCurrentCostClock());		
		string speed = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
		int speedLevel = int.Parse(speed);
		speedLevel++;
		csCashItemInfoManager.GetInstance().SetCurrentPlayerSpeed(speedLevel.ToString());
		ShowRefreshGuage();
	}
	
	public void ShowRefreshGuage()
	{
		string speedLevel = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
		for(int ii = 0 ; ii < mGuageContainer.Count ; ii++)
		{
			GameObject guageObject = mGuageContainer[ii];
			guageObject.SetActive(false);
		}
		
		// Level 15 lights one gauge and level 20 lights all six. A level below 15 gives zero or a
		// negative count, so no gauge lights.
		int litCount = int.Parse(speedLevel) - 14;
		for(int ii = 0 ; ii < litCount ; ii++)
		{
			GameObject guageObject = mGuageContainer[ii];
			guageObject.SetActive(true);
		}
		
		RefreshCharacter();
	}
	
	public void RefreshCharacter()
	{
		GameObject playGameObject = GameObject.Find("PlayGameController");
		// When no object named PlayGameController exists, the character refresh is skipped and
		// only the stored level and gauges change.
		if(null != playGameObject)
		{
			csPlayGameController csController = playGameObject.GetComponent<csPlayGameController>();
			csCharacterController charController = csController.mPlayerObject.GetComponent<csCharacterController>();
			charController.PlayerSpeedRefresh();
		}		
	}
	
	public string GetCurrentCostClock()
	{
		string speedLevel = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
		// Costs are 2, 4, 6, 8 and 10 for levels 15 to 19. Any other level string falls through to
		// 2.
		if(speedLevel == "15")
		{
			return "2";	
		}
		else if(speedLevel == "16")
		{
			return "4";	
		}
		else if(speedLevel == "17")
		{
			return "6";	
		}
		else if(speedLevel == "18")
		{
			return "8";	
		}
		else if(speedLevel == "19")
		{
			return "10";	
		}
		
		return "2";
	}
}
