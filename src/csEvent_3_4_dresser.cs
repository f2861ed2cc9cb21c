/*
 * Drives a dresser that holds one item, item_3_4_empties. StartCustomEvent shows one of two
 * messages with this object attached, choosing by ItemEnableGetState for that item.
 * MessagePopupClose repeats the same check and opens a two-button action popup only while it is
 * true. PopupSelectResult with "0", the first entry in the button list, adds one item and then
 * calls SetItemDiable on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_4_dresser : MonoBehaviour {

	public GameObject	mPlayObject							= null;
	public csPlayGameController	mPlayController					= null;
	public csGameInfoController	mInfoController					= null;

	// Use this for initialization
	void Start () {

		// Start needs an object named PlayGameController that carries both controllers, because
		// every event method dereferences them.
		mPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController	= mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();	
	}

	public void StartCustomEvent( string _option )
	{
		bool lCheck = mInfoController.ItemEnableGetState("item_3_4_empties");
		
		if (lCheck == true){

			mPlayController.ShowMessagePopup(LO.String("event_script_3_4_type_3"), gameObject);

		}else{

			mPlayController.ShowMessagePopup(LO.String("event_script_3_4_type_4"), gameObject);	

			AudioController.Play("sound_1_33_Chest_of_drawers");

		}
	}

	public void MessagePopupClose()
	{
		bool lCheck = mInfoController.ItemEnableGetState("item_3_4_empties");
		
		if (lCheck == true){
			
			List<string>	lButtonList = new List<string>();		
			lButtonList.Add(LO.String("event_object_item_get"));
			lButtonList.Add(LO.String("event_object_nothing_special"));
				
			mPlayController.ShowActionPopup( lButtonList, gameObject	);
			
		}		
	}
	
	public void PopupSelectResult( string _selectIndex)
	{

		if ( _selectIndex == "0"){

			mInfoController.AddItemCount( "item_3_4_empties", "1");
			mInfoController.SetItemDiable( "item_3_4_empties");
		}		
	}
}
