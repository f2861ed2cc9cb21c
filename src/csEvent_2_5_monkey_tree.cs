/*
 * A monkey statue that takes part in a choice while "Event_2_5_MonkeyKill" is empty. A touch shows
 * the text keyed by mMonkeyType, tied to this object. The following close offers two options, and
 * choosing "0" sends SelectedMonkey with mIsCurrect to mTileMap. Once the kill flag holds a value,
 * a touch only shows a fixed message.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_2_5_monkey_tree : MonoBehaviour {
	
	public GameObject			mTileMap;
	
	private csPlayGameController		mPlayController;
	private csGameInfoController		mInfoController;	
	
	public string				mMonkeyType = string.Empty;
	/// <summary>
	/// Sent to the tile map exactly as it is; it stays "NO" unless it is changed in the inspector.
	/// </summary>
	public string				mIsCurrect = "NO";
	
	// Use this for initialization
	void Start () {
		
		GameObject playObject = GameObject.Find ("PlayGameController");
		mPlayController = playObject.GetComponent<csPlayGameController> ();
		
		mInfoController = playObject.GetComponent<csGameInfoController> ();
	}
	
	public void MessagePopupClose()
	{
		List<string> messageList = new List<string> ();
		
		
		messageList.Add (LO.String ("event_script_2_5_type_5"));
		messageList.Add (LO.String ("event_script_2_5_type_6"));
		
		mPlayController.ShowActionPopup (messageList, gameObject);
	}
	
	public void PopupSelectResult( string _selectIndex )
	{
		if (_selectIndex == "0") {
			
			mTileMap.SendMessage("SelectedMonkey" , mIsCurrect);
		}
	}
	
	public void StartCustomEvent( string _option )
	{
		AudioController.Play ("sound_2_64_statue");
		
		string killMonkey = mInfoController.GetStringData ("Event_2_5_MonkeyKill");
		
		if (killMonkey == string.Empty) {
			mPlayController.ShowMessagePopup( LO.String( mMonkeyType ) , gameObject );
		} else {
			mPlayController.ShowMessagePopup( LO.String("event_script_2_5_type_7"));
		}
	}
	
}
