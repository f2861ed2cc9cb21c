/*
 * Lets the player pull a cane. StartCustomEvent always shows one message with this object
 * attached, and MessagePopupClose always offers a two-button action popup. Only selection "0"
 * stores "Y" under Event_3_8_cane_pull and plays the stem sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_8_cane : MonoBehaviour {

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
		
		mPlayController.ShowMessagePopup(LO.String("event_script_3_8_type_6"), gameObject);
	}

	public void MessagePopupClose()
	{
		List<string>	lButtonList = new List<string>();		
		lButtonList.Add(LO.String("event_script_3_8_type_7"));
		lButtonList.Add(LO.String("event_object_nothing_special"));
			
		mPlayController.ShowActionPopup( lButtonList, gameObject	);
	}
	
	public void PopupSelectResult( string _selectIndex)
	{	
		if ( _selectIndex == "0"){

			// No code in this class reads the flag, so repeating the choice just writes "Y" again.
			mInfoController.SetStringData( "Event_3_8_cane_pull", "Y");

			AudioController.Play("sound_3_67_plant_stem");
		}		
	}
		
}
