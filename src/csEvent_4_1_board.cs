/*
 * Runs a symbol-card puzzle on the 4_1 board. Using item_4_2_mathematical_symbol_card opens
 * ShowMukjjibbaPopup with this object, and CloseMUKJJIBBA then compares the result string to "+×".
 * A match consumes one card, shows the success message, adds item_4_1_long_iron_hook and calls
 * SetItemDiable on it. Any other string shakes the screen and plays the ui_x sound, and the card
 * is kept.
 */
using UnityEngine;

public class csEvent_4_1_board : MonoBehaviour {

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
		mPlayController.ShowMessagePopup(LO.String("event_script_4_1_type_1"));

		AudioController.Play("sound_4_91_board");
	}

	public void ItemUseForTileObject( string _key )
	{
		if ( _key == "item_4_2_mathematical_symbol_card"){

			mPlayController.ShowMukjjibbaPopup(true, gameObject );
		}
	}


	public void CloseMUKJJIBBA( string _result )
	{
		// The comparison is exact, so a result such as "×+" or one with extra spaces takes the
		// else branch.
		if ( _result == "+×"){
			
			mInfoController.SubItemCount("item_4_2_mathematical_symbol_card", "1");

			mPlayController.ShowMessagePopup(LO.String("event_script_4_1_type_2"));

			mInfoController.AddItemCount("item_4_1_long_iron_hook", "1");
			mInfoController.SetItemDiable("item_4_1_long_iron_hook");
			
		}else{

			mPlayController.ShakeScreen();

			AudioController.Play("sound_3_24_ui_x");
		
		}
	}

}
