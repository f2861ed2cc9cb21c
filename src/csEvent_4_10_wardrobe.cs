/*
 * Runs the 4_10 wardrobe. StartCustomEvent always plays the wardrobe sound, then attaches this
 * object to the message only when Event_4_10_Enable_PlayEvent and Event_4_10_Read_Dairy are both
 * "Y". MessagePopupClose offers two buttons. Choice "0" turns the key pad off with
 * SettingEnableKeyPad(false), then calls PlayerHideDone on the tile map and plays the door sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_10_wardrobe : MonoBehaviour {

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
		AudioController.Play("sound_4_89_Wardrobe2");

		string lEnterState = mInfoController.GetStringData("Event_4_10_Enable_PlayEvent");
		string lReadDairy = mInfoController.GetStringData("Event_4_10_Read_Dairy");

		
		// This is the opposite of the underbed test, which requires the play event not to be "Y".
		// With both flags set to "Y", only the wardrobe attaches itself.
		if (lEnterState == "Y" && lReadDairy == "Y"){

			mPlayController.ShowMessagePopup(LO.String("event_script_4_11_type_6"), gameObject);
		}else{

			mPlayController.ShowMessagePopup(LO.String("event_script_4_10_type_7"));
		}

	}

	public void ItemUseForTileObject( string _key )
	{

	}

	public void MessagePopupClose()
	{		
		List<string>	lButtonList = new List<string>();			
		lButtonList.Add(LO.String("event_script_4_11_type_8"));
		lButtonList.Add(LO.String("event_object_nothing_special"));
			
		mPlayController.ShowActionPopup( lButtonList, gameObject	);		
	}	

	public void PopupSelectResult( string _selectIndex)
	{
		if ( _selectIndex == "0"){

			mPlayController.SettingEnableKeyPad( false );
			mTileController.PlayerHideDone();

			AudioController.Play("sound_1_05_wardrobe_door");
		}
	}	 
		

}
