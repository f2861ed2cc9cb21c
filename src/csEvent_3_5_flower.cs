/*
 * Runs a flower puzzle held in the saved string Event_3_5_FlowerState, with the values empty,
 * "OPENED" and "DIE". StartCustomEvent only shows the message that matches the value, and shows
 * nothing for any other value. ItemUseForTileObject moves the state. On "OPENED" the poison bottle
 * sets "DIE" and any other item kills the player. On "DIE" the empties bottle is swapped for
 * honey, and a tagged popup leads through MessagePopupCloseTag and OpenDoor to a door-open message
 * and sound. No code in this class moves the state away from empty.
 */
using UnityEngine;

public class csEvent_3_5_flower : MonoBehaviour {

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
		string lValue = mInfoController.GetStringData( "Event_3_5_FlowerState");

		Debug.Log( "StartCustomEvent:" + lValue);

		if (lValue == string.Empty){

			mPlayController.ShowMessagePopup(LO.String("event_script_3_5_type_8"), null);

		}else if ( lValue == "DIE" ){

			mPlayController.ShowMessagePopup(LO.String("event_script_3_5_type_9"), null);

			AudioController.Play("sound_3_43_flower_wither");

		}else if ( lValue == "OPENED"){

			mPlayController.ShowMessagePopup(LO.String("event_script_3_5_type_10"), null);
		}
	}

	public void ItemUseForTileObject( string _key )
	{
		string lValue = mInfoController.GetStringData( "Event_3_5_FlowerState");

		// Only a dead flower accepts the empty bottle and yields honey. This clears the room,
		// flags the danger state for 3_10 and refreshes the locked door tile.
		if ( lValue == "DIE"){

			if ( _key == "item_3_4_empties"){

				mInfoController.AddItemCount("item_3_5_honey_bottle", "1");
				mInfoController.SubItemCount( "item_3_4_empties", "1");
									
				// The "OPENDOOR" tag goes with this popup, and MessagePopupCloseTag matches it to
				// schedule OpenDoor.
				mPlayController.ShowMessagePopup(LO.String("event_script_3_5_type_11"), gameObject, "OPENDOOR");

				mInfoController.SetStringData( "Event_3_5_Clear", "Y");
				mInfoController.SetStringData( "Event_3_10_DangerState", "Y");
				mTileController.mLockDoorTile.SendMessage("RefreshEventTileState");
				
			}

		}else if ( lValue == "OPENED"){

			if ( _key == "item_3_3_poison_bottle"){

				mInfoController.SubItemCount("item_3_3_poison_bottle", "1");
				// "DIE" is written before RefreshState is called. Once it is stored, the poison
				// bottle no longer matches any branch.
				mInfoController.SetStringData( "Event_3_5_FlowerState", "DIE");
												
				mPlayController.ShowMessagePopup(LO.String("event_script_3_5_type_12"), null);

				mTileController.RefreshState();

				AudioController.Play("sound_3_42_poison");
				AudioController.Play("sound_3_43_flower_wither", 100, 1.5f, 0 );


			}else{

				// Any other item used on the opened flower ends in the player's death, and that
				// includes the empties bottle.
				mTileController.SettingAnimationThrone("kill");
				
				csCharacterController lPlayer = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
				
				lPlayer.CharacterDie("Default", 1f);
				
				AudioController.Play("sound_1_06_sting");
			}
		}
	}

	public void MessagePopupCloseTag( string _tag )
	{
		if ( _tag == "OPENDOOR"){
	
			// Invoke schedules OpenDoor with zero delay instead of calling it directly inside the
			// close handler.
			Invoke("OpenDoor", 0f);	
		}
	}

	public void OpenDoor()
	{		
		mPlayController.ShowMessagePopup(LO.String("event_object_when_sound_open"), null);

		AudioController.Play("sound_0_17_door_lock_open", 100, 2f, 0 );
		
	}


}
