/*
 * Starts the ending sequence once when the "Event_Ending" message arrives. The keypad is disabled
 * and a bright cover plays. Six seconds later the map is reloaded into a target map in ending
 * mode, the same hand-off as csEventTileMap_7_3.MoveToEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventTileMap_8_3 : MonoBehaviour {
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	

	
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}
	
	public void ReceiveEventMessage(string _message)
	{
		if(_message == "Event_Ending")
		{
			string tEndingShowMode = mInfoController.GetStringData("Is_Started_Ending_For_Hidden");
			if(tEndingShowMode == string.Empty)
			{
				mPlayController.SettingEnableKeyPad(false);
				Invoke("BlackAndWhiteCover", 0f);
				// The flag is set right away, so any later "Event_Ending" message does nothing.
				mInfoController.SetStringData("Is_Started_Ending_For_Hidden", "Y");
			}
		}
	}
	
	public void BlackAndWhiteCover()
	{
		mPlayController.mBlackCoverUnderUI.ShowBrightEndingAnimation(null);
		Invoke("MoveToEnd", 6f);
	}
	
	public void MoveToEnd()
	{
		Dictionary<string, string> tDictionary = new Dictionary<string, string>();
		tDictionary.Add("NAME", "TileMap_8_1_generated");
		tDictionary.Add("UserCurrentMapDirection", "LEFT");
		tDictionary.Add("UserCurrentMapPosX", "10");
		tDictionary.Add("UserCurrentMapPosY", "8");
		// Setting the ending flag before CurrentLoadMap means the loaded map sees it in Start.
		mInfoController.SetStringData("Event_Ending_Animation_Mode", "Y");
		
		mPlayController.mCurrentPlayerInfoDic = tDictionary;
		mPlayController.mIsLoadMode = "currentload";
		mPlayController.CurrentLoadMap();
	}
	
}
