/*
 * Shows five fixed messages in order, as one user message popup, each time the book is examined.
 * It reads and writes no game state, although Start still looks up both controllers.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_8_book : MonoBehaviour {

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

		// The order of this list is the order in which the five lines appear.
		List<string>	lStringList = new List<string>();				
		lStringList.Add(LO.String("event_script_3_8_type_1"));	
		lStringList.Add(LO.String("event_script_3_8_type_2"));	
		lStringList.Add(LO.String("event_script_3_8_type_3"));	
		lStringList.Add(LO.String("event_script_3_8_type_4"));	
		lStringList.Add(LO.String("event_script_3_8_type_5"));					
		mPlayController.ShowUserMessagePopup(lStringList);

	}
}
