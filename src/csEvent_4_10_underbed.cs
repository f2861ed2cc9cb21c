/*
 * Starts the 4_10 drama from under the bed. StartCustomEvent attaches this object to the message
 * only when the diary flag is "Y" and Event_4_10_Enable_PlayEvent is anything but "Y"; otherwise a
 * plain message is shown. MessagePopupClose offers a two-button popup, and choosing "0" calls
 * StartDrama on the tile map.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_10_underbed : MonoBehaviour {

	public csEventTileMap_4_10	mTileController					= null;

	public GameObject	mPlayObject							= null;
	public csPlayGameController	mPlayController					= null;
	public csGameInfoController	mInfoController					= null;

	// Use this for initialization
	void Start () {
	
		mPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController	= mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();	
	}
		
	public void StartCustomEvent( string _option )
	{		
		string lReadDairy = mInfoController.GetStringData("Event_4_10_Read_Dairy");
		string lEnterState = mInfoController.GetStringData("Event_4_10_Enable_PlayEvent");


		// Example: diary "Y" with an empty play-event string takes the first branch. Once the play
		// event is "Y", the plain message is shown instead.
		if (lReadDairy == "Y" && lEnterState != "Y"){

			mPlayController.ShowMessagePopup(LO.String("event_script_4_2_type_1"), gameObject);
		}else{

			mPlayController.ShowMessagePopup(LO.String("event_object_4_10_type_5"));
		}
	}

	
	public void ItemUseForTileObject( string _key )
	{

	}

	public void MessagePopupClose()
	{		
	
		List<string>	lButtonList = new List<string>();		
		lButtonList.Add(LO.String("event_script_4_2_type_3"));
		lButtonList.Add(LO.String("event_object_nothing_special"));
			
		mPlayController.ShowActionPopup( lButtonList, gameObject );		
	}

	
	public void PopupSelectResult( string _selectIndex)
	{
		if ( _selectIndex == "0"){

			mTileController.StartDrama();
		}
	
	}	 
}
