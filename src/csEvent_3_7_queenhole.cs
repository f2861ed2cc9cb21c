/*
 * Shows the queen-hole text in stages. StartCustomEvent first checks Event_3_6_SoundBee_Played;
 * when it is "Y", a single message is shown and the method returns, so that state overrides the
 * honey flag. Otherwise, an empty Event_3_7_Honny_Used gives one message and any stored value
 * gives a three-line sequence. ItemUseForTileObject accepts only item_3_5_honey_bottle; it stores
 * "Y" under the honey flag and consumes one bottle.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_7_queenhole : MonoBehaviour {

	public GameObject	mPlayObject							= null;
	public csPlayGameController	mPlayController					= null;
	public csGameInfoController	mInfoController					= null;

	// Use this for initialization
	void Start () {

		mPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController	= mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartCustomEvent( string _option )
	{		

		string lBeeSoundPlayed = mInfoController.GetStringData( "Event_3_6_SoundBee_Played");

		if ( lBeeSoundPlayed == "Y"){

			List<string>	lStringList = new List<string>();				
			lStringList.Add(LO.String("event_object_3_7_type_2"));
				
			mPlayController.ShowUserMessagePopup(lStringList);
			
			return;
		}

		string lHonnyUsed = mInfoController.GetStringData( "Event_3_7_Honny_Used");

		if (lHonnyUsed == string.Empty){

			List<string>	lStringList = new List<string>();				
			lStringList.Add(LO.String("event_script_3_7_type_10"));				
			mPlayController.ShowUserMessagePopup(lStringList);
			
		}else{

			List<string>	lStringList = new List<string>();				
			lStringList.Add(LO.String("event_script_3_7_type_11"));	
			lStringList.Add(LO.String("event_script_3_7_type_12"));	
			lStringList.Add(LO.String("event_script_3_7_type_13"));					
			mPlayController.ShowUserMessagePopup(lStringList);		

		}
	}

	public void ItemUseForTileObject( string _key )
	{
		if ( _key == "item_3_5_honey_bottle"){
			
			// The flag is set without checking its old value, so each use consumes one bottle and
			// shows the same message.
			mInfoController.SetStringData( "Event_3_7_Honny_Used", "Y");
			mInfoController.SubItemCount("item_3_5_honey_bottle", "1");

			List<string>	lStringList = new List<string>();				
			lStringList.Add(LO.String("event_script_3_7_type_14"));				
			mPlayController.ShowUserMessagePopup(lStringList);
		}
	}	


}
