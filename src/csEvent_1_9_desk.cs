/*
 * Runs a search-under-the-desk event as a small state machine held in mEventState. In state "1", a
 * message is shown and a search is offered; choice "0" reveals the skull and moves to state "2".
 * In state "2", the item is offered; choice "0" marks the quest done, gives one mItemKey item and
 * disables it. If the item is no longer enabled at touch time, the state becomes "-1" and only the
 * skull message shows.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_9_desk : MonoBehaviour {
	
	public GameObject			mEntrance;
	
	public csGameInfoController	mController;
	public csPlayGameController	mGamePlayController;
	
	public string 				mItemKey = "item_1_9_key";
	
	/// <summary>
	/// Not saved anywhere, so a new instance starts again at "1".
	/// </summary>
	private	string				mEventState = "1";
	
	// Use this for initialization
	void Start () {
		
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		mController = gameControllerObject.GetComponent<csGameInfoController> ();
		
		mGamePlayController = gameControllerObject.GetComponent<csPlayGameController> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// Orders message when player touch this tile
	public void StartCustomEvent(string _option)
	{
		if (!mController.ItemEnableGetState (mItemKey)) {

			mEventState = "-1";
						
			mGamePlayController.ShowMessagePopup( LO.String("event_object_skull_under_desk"));
						
			return;
		}
		
		if (mEventState == "1") {
			
			mGamePlayController.ShowMessagePopup( LO.String("event_object_message_under_desk") , gameObject );
			
		} else if (mEventState == "2") {

			AudioController.Play( "sound_1_51_skull" );
			mGamePlayController.ShowMessagePopup( LO.String("event_object_find_skull") , gameObject );
			
		} else if(mEventState == "3")
		{
			
		}
	}
	
	public void MessagePopupClose()
	{
		if (mEventState == "1") {
			
			// load event popup <message>
			List<string> messageList = new List<string> ();
			
			messageList.Add (LO.String ("event_object_search_under_desk"));
			messageList.Add (LO.String ("event_object_nothing_special"));
			
			mGamePlayController.ShowActionPopup (messageList , gameObject);
			
		} else if (mEventState == "2") {
			
			List<string> messageList = new List<string> ();
			
			messageList.Add (LO.String ("event_object_item_get"));
			messageList.Add (LO.String ("event_object_nothing_special"));
			
			mGamePlayController.ShowActionPopup (messageList , gameObject);
			
		} else if(mEventState == "3")
		{
			
		}
		
		
	}
	
	public void PopupSelectResult( string _selectIndex )
	{
		if (mEventState == "1") {
			if( _selectIndex == "0" )
			{
				mGamePlayController.ShowMessagePopup (LO.String("event_object_find_skull") , gameObject );
				
				// Switching to "2" makes the next MessagePopupClose offer the item instead of the
				// search.
				mEventState = "2";
			}
			
		} else if (mEventState == "2") {
			if( _selectIndex == "0" )
			{
				mController.SetStringData( "UserEvent_1_9_Quest_Done" , "Y" );
				
				mController.AddItemCount( mItemKey , "1" );
				mController.SetItemDiable( mItemKey );

				// CurrentSkullState is written only when it is empty, so any existing value is
				// kept.
				string skullState = mController.GetStringData ("CurrentSkullState");

				if (skullState == string.Empty) {
					
					mController.SetStringData ("CurrentSkullState" , "YES");
				}
			}
		}
		
		// This check runs in every state. Only index "1" does anything here, and it just logs.
		if (_selectIndex == "0") {
		} else if( _selectIndex == "1")
		{
			Debug.Log( "아무것도 하지 않는다." );
		}
	}
}
