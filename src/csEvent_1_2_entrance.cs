/*
 * An entrance picture that turns bloody after the first look. mTriggerState mirrors
 * Event_1_2_entrance_state: Start sets it and the ShowBlood trigger when the flag is non-empty.
 * StateChange, run after the first popup closes, fires the trigger, writes Y and plays a sound.
 */
using UnityEngine;

public class csEvent_1_2_entrance : MonoBehaviour {
	
	public GameObject mEntrance;
	public csGameInfoController mController;
	public csPlayGameController mGamePlayController;
	/// <summary>
	/// Starts at ShowDefault; only the exact value ShowBlood is ever tested.
	/// </summary>
	private string mTriggerState = "ShowDefault";

	void Start (){
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		mController = mCurrentController.GetComponent<csGameInfoController>();
		mGamePlayController = mCurrentController.GetComponent<csPlayGameController>();
		string mState = mController.GetStringData( "Event_1_2_entrance_state" );

		if( mState != string.Empty )
		{
			Animator mAnimator = mEntrance.GetComponent<Animator>();
			mAnimator.SetTrigger( "ShowBlood" );
			
			mTriggerState = "ShowBlood";
		}
	}

	void Update () {
	}

	public void StartCustomEvent( string _option )
	{
		if( mTriggerState == "ShowBlood" )
		{
			mGamePlayController.ShowMessagePopup( LO.String("event_object_message_do_dorocy"), null, string.Empty );
		}
		else
		{
			mGamePlayController.ShowMessagePopup( LO.String("event_object_pic_prayer_girl"), this.gameObject, string.Empty );
		}
	}

	public void StateChange()
	{
		if( mTriggerState == "ShowBlood" )
		{
			return;
		}
		Animator mAnimator = mEntrance.GetComponent<Animator>();
		mAnimator.SetTrigger( "ShowBlood" );
		
		mTriggerState = "ShowBlood";

		mController.SetStringData( "Event_1_2_entrance_state", "Y" );

		AudioController.Play( "sound_1_10_Bloody" );
	}
	
	public void MessagePopupClose()
	{
		Invoke ("StateChange", 0f );				
	}
}
