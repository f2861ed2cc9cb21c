/*
 * A memo whose text depends on Event_Player_Get_Cutter: an empty value shows the plain message,
 * any other value the blood-stained one.
 */
using UnityEngine;

public class csEvent_1_4_message : MonoBehaviour {
	
	public csGameInfoController mController;
	public csPlayGameController mGamePlayController;
	public csGameInfoController mInfoController;
	public string mState = string.Empty;
	
	void Start () {
		
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		mController = mCurrentController.GetComponent<csGameInfoController>();
		mGamePlayController = mCurrentController.GetComponent<csPlayGameController>();
		
		mInfoController = mCurrentController.GetComponent<csGameInfoController>();
		// Read only once in Start, so a value written later is not seen until the object starts
		// again.
		mState = mInfoController.GetStringData( "Event_Player_Get_Cutter" );
	}
	
	void Update () {
	}

	public void StartCustomEvent( string _option )
	{
		AudioController.Play( "sound_1_71_memo" );

		if( mState == string.Empty )
		{
			mGamePlayController.ShowMessagePopup( LO.String("event_object_message_show"), null, string.Empty );
		}
		else
		{
			mGamePlayController.ShowMessagePopup( LO.String("event_object_message_with_blood"), null, string.Empty );
		}
	}
}
