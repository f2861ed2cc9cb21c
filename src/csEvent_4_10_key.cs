/*
 * Start calls KeyStateCheck once, which sets the key object's visibility and the tile's
 * mEnableMove from three saved values. StartCustomEvent shows the pick-up message only while
 * ItemEnableGetState is true for item_4_10_fifth_floor_key and the key object is active. Choosing
 * "0" in the action popup that follows adds the key, calls SetItemDiable, frees the tile and hides
 * the key object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Key on the 4_10 floor. It is shown and blocks the tile only once the devil has left the event
/// (the diary flag turned "N"), while the key has not been taken.
/// </summary>
public class csEvent_4_10_key : MonoBehaviour {

	public GameObject	mPlayObject						= null;
	public csPlayGameController	mPlayController					= null;
	public csGameInfoController	mInfoController					= null;

	public GameObject			mKeyObject						= null;

	// Use this for initialization
	void Start () {

		mPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController	= mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();	

		// This call must come after the controller lookups, because KeyStateCheck reads game state
		// through mInfoController.
		KeyStateCheck();
	}

	public void StartCustomEvent( string _option )
	{		
		bool lKeyGet = mInfoController.ItemEnableGetState("item_4_10_fifth_floor_key");

		if ( lKeyGet == true){
			Debug.Log("State - > true");
		}else{
			Debug.Log("State - > falseq");
		}
		
		// Both conditions are needed: the item state alone would still show the message after
		// KeyStateCheck has hidden the key object.
		if ( lKeyGet == true && mKeyObject.activeSelf == true){			
			mPlayController.ShowMessagePopup(LO.String("event_script_4_11_type_4"), gameObject);
		}
	}	

	public void ItemUseForTileObject( string _key )
	{
	}		

	public void MessagePopupClose()
	{
		List<string>	lButtonList = new List<string>();		
		lButtonList.Add(LO.String("event_object_item_get"));
		lButtonList.Add(LO.String("event_object_nothing_special"));
			
		mPlayController.ShowActionPopup( lButtonList, gameObject	);
	}
	
	public void PopupSelectResult( string _selectIndex)
	{
		
		//Item Get
		if ( _selectIndex == "0"){
						
			mPlayController.ShowMessagePopup(LO.String("event_script_4_11_type_5"));
			
			mInfoController.AddItemCount( "item_4_10_fifth_floor_key", "1");
			mInfoController.SetItemDiable( "item_4_10_fifth_floor_key");
		
			// The tile is made walkable and its mHaveEvent flag is cleared, to match the now
			// hidden key object.
			csTileInfo	lInfo = gameObject.GetComponent<csTileInfo>();
			lInfo.mEnableMove = true;
			lInfo.mHaveEvent = false;

			mKeyObject.SetActive(false);
		}		
	}

	public void KeyStateCheck()
	{
			
		string lEnterState = mInfoController.GetStringData("Event_4_10_Enable_PlayEvent");
		string lReadDairy = mInfoController.GetStringData("Event_4_10_Read_Dairy");

		bool lGetKey = mInfoController.ItemEnableGetState("item_4_10_fifth_floor_key");

		// All three values must match. For example, play event "Y", diary "N" and item state true
		// show the key, while an empty diary string falls to the else branch.
		if (lEnterState == "Y" && lReadDairy == "N" && lGetKey == true){

			mKeyObject.SetActive( true );

			csTileInfo	lInfo = gameObject.GetComponent<csTileInfo>();
			lInfo.mEnableMove = false;

		}else{
			
			mKeyObject.SetActive( false );	
			
			csTileInfo	lInfo = gameObject.GetComponent<csTileInfo>();
			lInfo.mEnableMove = true;
		}
	}
}
