/*
 * Shows a two-line diary entry and marks it read the first time it is closed. MessagePopupClose
 * sets Event_4_10_Read_Dairy to "Y" only while that string is empty; on that first close it also
 * plays the bed sound and a frightened character line. Later closes do nothing.
 * ItemUseForTileObject and PopupSelectResult are empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_10_dairy : MonoBehaviour {

	public GameObject	mPlayObject						= null;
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
		List<string>	lStringList = new List<string>();				
		lStringList.Add(LO.String("event_script_4_10_type_1"));	
		lStringList.Add(LO.String("event_script_4_10_type_2"));	
		mPlayController.ShowUserMessagePopup(lStringList, gameObject);
	}
	
	public void ItemUseForTileObject( string _key )
	{
	}

	public void MessagePopupClose()
	{		
		string lReadCheck = mInfoController.GetStringData( "Event_4_10_Read_Dairy");

		if (lReadCheck == string.Empty){
			
			AudioController.Play("sound_4_86_bed_rocking");
			// Writing "Y" here also changes what the 4_10 and 4_11 underbed and wardrobe events
			// show.
			mInfoController.SetStringData( "Event_4_10_Read_Dairy", "Y");
			mPlayController.ShowCharacterMessagePopup( LO.String("event_script_4_11_type_3"), "DOROCY_FRIGHT");		
		
		}else{

		}

	}

	public void PopupSelectResult( string _selectIndex)
	{
	}	 		
}
