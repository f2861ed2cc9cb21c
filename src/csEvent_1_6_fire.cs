/*
 * Handles the doll with a fire under it. A touch always plays a sound. If the player already holds
 * "item_1_6_light_out" or that item is no longer enabled, only the old-doll text shows. Otherwise
 * a message tied to this object opens, and its close offers take or ignore. Taking adds two of the
 * item, disables it and asks the map container to run its room-change event.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_6_fire : MonoBehaviour {

	private GameObject mPlayGameController;
	
	// Use this for initialization
	void Start () {
		mPlayGameController = GameObject.Find ("PlayGameController");
	}
	
	// Update is called once per frame
	void Update () {
	}

	// when Touch Event
	public void StartCustomEvent( string _option  )
	{
		csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
		csGameInfoController infoController = mPlayGameController.GetComponent<csGameInfoController>();

		string candleCount = infoController.ItemCount( "item_1_6_light_out" );


		AudioController.Play( "sound_1_38_doll" );

		// int.Parse throws if ItemCount returns text that is not a number. Example: a count of "2"
		// shows the old-doll message, while "0" with the item still enabled falls through to the
		// fire message.
		if (int.Parse (candleCount) > 0 || !infoController.ItemEnableGetState( "item_1_6_light_out" )) {
			playController.ShowMessagePopup(LO.String("event_object_old_doll"));
			return;
		}

		playController.ShowMessagePopup(LO.String("event_object_fire_under_doll"), gameObject );
	}

	public void MessagePopupClose()
	{
		csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
		
		List<string> messageList = new List<string> ();
		
		messageList.Add (LO.String ("event_object_item_get"));
		messageList.Add (LO.String ("event_object_nothing_special"));
		
		playController.ShowActionPopup (messageList, gameObject);
	}

	public void PopupSelectResult( string _selectIndex )
	{
		if (_selectIndex == "0") {
			
			csGameInfoController infoController = mPlayGameController.GetComponent<csGameInfoController>();			
			infoController.AddItemCount( "item_1_6_light_out" , "2" );
			infoController.SetItemDiable( "item_1_6_light_out" );
			
			csPlayGameController playController = mPlayGameController.GetComponent<csPlayGameController>();
			playController.mMapContainer.SendMessage( "EventChanageRoom" );

		} else if( _selectIndex == "1")
	    {
			Debug.Log( "아무것도 하지 않는다." );
		}
	}


}
