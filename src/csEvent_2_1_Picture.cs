/*
 * Shows one of two texts for a picture, depending on "Event_2_8_clear" in the string store. The
 * value is read only once in Start, so a change made later in the same scene does not alter the
 * text until the component starts again.
 */
using UnityEngine;

public class csEvent_2_1_Picture : MonoBehaviour {
	
	public csGameInfoController			mController;
	public csPlayGameController			mGamePlayController;		
	public string						mState = string.Empty;
		
	// Use this for initialization
	void Start () {
		
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		
		mController = gameControllerObject.GetComponent<csGameInfoController> ();
		
		mGamePlayController = gameControllerObject.GetComponent<csPlayGameController>();
		
		mState = mController.GetStringData("Event_2_8_clear");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	// Orders message when player touch this tile
	public void StartCustomEvent( string _option )
	{
		if (mState == string.Empty) {
			mGamePlayController.ShowMessagePopup( LO.String("event_script_2_1_type_2"));
		} else {
			mGamePlayController.ShowMessagePopup( LO.String("event_script_2_1_type_3"));
		}

	}	
}
