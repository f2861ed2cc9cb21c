/*
 * Shows a before or after message for a picture. The message keys are set in the inspector, and
 * the choice depends on the flag named by mEventKey, which is read once in Start. Before that flag
 * is set, the first touch also plays a laugh and records "Event_2_3_PicSound_Played", so the sound
 * does not repeat while that record stays set.
 */
using UnityEngine;

public class csEvent_2_3_picture : MonoBehaviour {

	public csPlayGameController			mGameController;
	public csGameInfoController			mInfoController;	
	
	public string						mMessagePrev = string.Empty;
	public string						mMessageNext = string.Empty;
	public string						mEventKey = "Event_2_arthall_clear";
	
	public string						mState = string.Empty;
	
	// Use this for initialization
	void Start () {
		
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		
		mGameController = gameControllerObject.GetComponent<csPlayGameController>();

		mInfoController = gameControllerObject.GetComponent<csGameInfoController> ();

		mState = mInfoController.GetStringData( mEventKey );
	}
	
	
	// Orders message when player touch this tile
	
	public void StartCustomEvent( string _option )
	{
		if (mState == string.Empty) {
			mGameController.ShowMessagePopup( LO.String( mMessagePrev ));

			string sound = mInfoController.GetStringData( "Event_2_3_PicSound_Played");

			if (sound == string.Empty) {
				mInfoController.SetStringData( "Event_2_3_PicSound_Played" , "Y");
				AudioController.Play( "sound_2_77_woman_laughing" );
			}

		} else {
			mGameController.ShowMessagePopup( LO.String( mMessageNext ));
		}
		
	}
	
}
