/*
 * A dressing table that breaks the first time it is examined. RefreshState picks the intact or
 * broken sprite from Event_1_1_mirror_state. The first look shows a dust popup that is given this
 * object, and its close leads to StateChange, which sets the flag to Y, plays the breaking sound
 * and redraws.
 */
using UnityEngine;

public class csEvent_1_1_mirror : MonoBehaviour {

	public GameObject mMirror;
	public csGameInfoController mController;
	public csPlayGameController mGamePlayController;

	/// <summary>
	/// Cached copy of the saved flag that StartCustomEvent uses to choose the popup.
	/// </summary>
	private string mState = string.Empty;

	void Start (){

		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		mController = mCurrentController.GetComponent<csGameInfoController>();
		mGamePlayController = mCurrentController.GetComponent<csPlayGameController>();
		RefreshState();
	}

	public void RefreshState()
	{
		mState = mController.GetStringData( "Event_1_1_mirror_state" );
		
		if( mState == string.Empty )
		{
			SpriteRenderer mRenderer = mMirror.GetComponent<SpriteRenderer>();
			mRenderer.sprite = Resources.Load("images/object/dressing_table", typeof(Sprite)) as Sprite;
		}
		else
		{
			SpriteRenderer mRenderer = mMirror.GetComponent<SpriteRenderer>();
			mRenderer.sprite = Resources.Load("images/object/dressing_table2", typeof(Sprite)) as Sprite;
		}
	}

	void Update () {

	}

	public void StartCustomEvent( string _option )
	{
		if( mState == string.Empty )
		{
			mGamePlayController.ShowMessagePopup( LO.String("event_object_dust_in_mirror"), this.gameObject, string.Empty );
		}
		else
		{
			mGamePlayController.ShowMessagePopup( LO.String("event_object_broken_mirror"), null, string.Empty );
		}
	}

	public void MessagePopupClose()
	{
		// The flag is read again at each step rather than trusted from mState, so a close after it
		// is set does nothing.
		mState = mController.GetStringData( "Event_1_1_mirror_state" );
		
		if( mState == string.Empty )
		{
			Invoke ("StateChange", 0f );
		}	
	}

	public void StateChange()
	{
		mState = mController.GetStringData( "Event_1_1_mirror_state" );
		
		if( mState == string.Empty )
		{
			mController.SetStringData( "Event_1_1_mirror_state", "Y" );
			
			AudioController.Play( "sound_1_07_broken_mirror" );
		}
		
		RefreshState();
	}
}
