/*
 * Gives out the piano key once "Event_2_5_MonkeyKill" holds any value. While "item_2_5_piano_key"
 * is still enabled, a touch shows a user message tagged "ITEMGET". Its tagged close schedules
 * ItemGettingAction, which shows a message, adds one key and disables the item. Every other touch
 * shows a plain message, one for the key-already-taken case and another for the case where the
 * flag is still empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_2_5_monkey_king: MonoBehaviour {
	
	private csPlayGameController		mPlayController;
	private csGameInfoController		mInfoController;
	
	// Use this for initialization
	void Start () {
		
		GameObject playObject = GameObject.Find ("PlayGameController");
		mPlayController = playObject.GetComponent<csPlayGameController> ();
		
		mInfoController = playObject.GetComponent<csGameInfoController> ();
	}
	
	public void StartCustomEvent( string _option )
	{
		string killMonkey = mInfoController.GetStringData ("Event_2_5_MonkeyKill");
		
		if (killMonkey != string.Empty) {
			
			bool hasKey = mInfoController.ItemEnableGetState( "item_2_5_piano_key" );
			
			if (hasKey) {
				List<string> messageList = new List<string> ();
				messageList.Add (LO.String ("event_script_2_5_type_1"));
				mPlayController.ShowUserMessagePopup (messageList, gameObject , "ITEMGET");
			} else {
				mPlayController.ShowMessagePopup( LO.String("event_script_2_5_type_2"));
			}
						
		} else {
			mPlayController.ShowMessagePopup( LO.String("event_script_2_5_type_3"));
		}
		
	}
	
	public void MessagePopupCloseTag( string _tag )
	{		
		if (_tag == "ITEMGET") {
			// Deferred with a zero-delay Invoke, so the key is granted after the close handling
			// returns.
			Invoke( "ItemGettingAction" , 0.0f );			
		}
	}
	
	public void ItemGettingAction()
	{
		mPlayController.ShowMessagePopup( LO.String("event_script_2_5_type_4"));
		
		mInfoController.AddItemCount ("item_2_5_piano_key", "1");
		mInfoController.SetItemDiable ("item_2_5_piano_key");
	}
}
