/*
 * Opens the 3_5 window through a curtain. StartCustomEvent reads the saved string
 * Event_3_5_Window_Open; while it is empty the message popup gets this object, and otherwise it
 * gets null. MessagePopupClose always builds the two-button action popup. Choosing "0" stores "Y"
 * under that key and then asks the tile map to play the window animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_5_curtain : MonoBehaviour {

	public csEventTileMap_3_5	mTileController					= null;
	public csPlayGameController	mPlayController					= null;
	public csGameInfoController	mInfoController					= null;

	// Use this for initialization
	void Start () {

		GameObject lPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController			= lPlayObject.GetComponent<csPlayGameController>();
		mInfoController 		= lPlayObject.GetComponent<csGameInfoController>();	
	}

	public void StartCustomEvent( string _option )
	{
		string lValue = mInfoController.GetStringData( "Event_3_5_Window_Open");

		if (lValue == string.Empty){

			mPlayController.ShowMessagePopup(LO.String("event_script_3_5_type_5"), gameObject);

		}else{
			
			mPlayController.ShowMessagePopup(LO.String("event_script_3_5_type_6"), null);

		}
	}

	public void MessagePopupClose()
	{
		List<string>	lButtonList = new List<string>();		
		lButtonList.Add(LO.String("event_script_3_5_type_7"));
		lButtonList.Add(LO.String("event_object_nothing_special"));
			
		mPlayController.ShowActionPopup( lButtonList, gameObject	);
	}
	
	public void PopupSelectResult( string _selectIndex)
	{	
		if ( _selectIndex == "0"){
			
			// The flag is written before the animation starts, so any later StartCustomEvent takes
			// the non-empty branch.
			mInfoController.SetStringData( "Event_3_5_Window_Open", "Y");
			mTileController.OpenWindowAnimation();
		}		
	}
}
