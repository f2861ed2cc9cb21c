/*
 * Plays two scripted ending cutscenes as chains of steps linked by Invoke delays and by tagged
 * callbacks from shared popups and a black cover. Each class finds the object named
 * PlayGameController in Start, hides the player and stores a "Y" flag, and its chain begins when
 * SettingDoneListener is called. Each step opens a popup or cover animation with a string tag, and
 * the matching *Tag method maps that tag to the next steps, so a tag must be spelled the same in
 * both places. The chains end by setting IS_ENDING_MAIN_MODE and loading SceneMain, though the
 * second can move to TileMap_9_1_generated instead.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Steps run in this order: AnimationType1, the START cover callback, AnimationType2 and 3, then
/// popups CONV_TYPE1 to CONV_TYPE4, each closing into the next pair of steps, ending in MoveEnding.
/// </summary>
public class csEventTileMap_9_1 : MonoBehaviour {
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csCharacterController mPlayerController;

	public GameObject mTrackingObject;
	public Animator mTrackingAnimator;
	public Animator mGirlAnimator;
	public Animator mDevilAnimator;

	void Start () {
		mPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		// The player stays deactivated for the whole scene, and the camera follows mTrackingObject
		// in its place.
		mPlayerController.gameObject.SetActive( false );

		csCameraTracking tScript = mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
		tScript.ChangeTarget( mTrackingObject );

		// Resets all three animators before any step fires; later steps only fire the enable or
		// type1 triggers.
		mTrackingAnimator.SetTrigger( "default" );
		mGirlAnimator.SetTrigger( "default" );
		mDevilAnimator.SetTrigger( "default" );

		// Records the ending through csPlayerSecure, not the info controller.
		csPlayerSecure.GetInstance().SetString( "Event_Ending_Type_Done_Hidden", "Y" );
	}

	public void SettingDoneListener()
	{
		// Invoke finds methods by their string name, so renaming any AnimationType method silently
		// breaks the chain; a zero delay still defers the call.
		Invoke( "AnimationType1", 0f );
	}

	public void MessagePopupCloseTag( string _tag )
	{
		// AnimationType3 opens CONV_TYPE1, so closing it starts the girl animation at once and the
		// next popup 1 second later; an unknown tag does nothing.
		if( _tag == "CONV_TYPE1" )
		{
			Invoke( "AnimationType4", 0f );
			Invoke( "AnimationType5", 1f );			
		}
		else if( _tag == "CONV_TYPE2" )
		{
			Invoke( "AnimationType6", 0f );			
			Invoke( "AnimationType7", 1f );			
		}
		else if( _tag == "CONV_TYPE3" )
		{
			Invoke( "AnimationType8", 0f );
			Invoke( "AnimationType9", 1.5f );
		}
		else if( _tag == "CONV_TYPE4" )
		{
			// ShowShadow is empty here, so only MoveEnding has an effect, 1.2 seconds after the
			// close.
			Invoke ("ShowShadow", 0f );
			Invoke ("MoveEnding", 1.2f );
		}
	}

	public void MessagePopupClose()
	{
	}

	public void BlackCoverDisableAnimationDoneTag( string _tag )
	{
		// START comes from AnimationType1; the tracking animation starts at once and the first
		// line waits 3 seconds.
		if( _tag == "START" )
		{
			Invoke( "AnimationType2", 0f );
			Invoke( "AnimationType3", 3f );			
		}
	}

	public void BlackCoverEnableAnimationDoneTag( string _tag )
	{
		if( _tag == "READY_ENDING" )
		{
		}
	}

	public void DispatchAnimationEvent()
	{
	}

	/// <summary>
	/// Pairs a speaker key such as DEVIL with text already localized by LO.String.
	/// </summary>
	public ConversationData CreateMessageData( string _user, string _message )
	{
		ConversationData tData = new ConversationData ();
		tData.mUserType = _user;
		tData.mMessage = _message;

		return tData;
	}

	public void AnimationType1()
	{
		mPlayController.mBlackCoverUnderUI.DisableAnimation( this.gameObject, "START" );
	}

	public void AnimationType2()
	{
		mTrackingAnimator.SetTrigger( "enable" );
	}

	public void AnimationType3()
	{
		// Each popup step builds a new list in speaking order, and its tag picks the
		// MessagePopupCloseTag branch that runs when it closes.
		List<ConversationData> mResult = new List<ConversationData>();
		mResult.Add( CreateMessageData( "DEVIL", LO.String( "event_script_9_1_type_1" ) ) );
		mPlayController.ShowCharacterUserMessagePopup( mResult, this.gameObject, "CONV_TYPE1" );
	}

	public void AnimationType4()
	{
		mGirlAnimator.SetTrigger( "type1" );
		AudioController.Play( "sound_5_13_fade_in_fade_out" );
	}

	public void AnimationType5()
	{
		List<ConversationData> mResult = new List<ConversationData>();
		mResult.Add( CreateMessageData( "DEVIL_GIRL", LO.String( "event_script_9_1_type_2" ) ) );
		mResult.Add( CreateMessageData( "ENDING_DEVIL", LO.String( "event_script_9_1_type_3" ) ) );
		mPlayController.ShowCharacterUserMessagePopup( mResult, this.gameObject, "CONV_TYPE2" );
	}

	public void AnimationType6()
	{
		mDevilAnimator.SetTrigger( "type1" );

		AudioController.Play( "sound_8_23_watch_drop" );
		AudioController.Play( "sound_8_24_watch_glean", 100f, 1f );
	}

	public void AnimationType7()
	{
		List<ConversationData> mResult = new List<ConversationData>();
		mResult.Add( CreateMessageData( "DEVIL_GIRL", LO.String( "event_script_9_1_type_4" ) ) );
		mResult.Add( CreateMessageData( "ENDING_DEVIL", LO.String( "event_script_9_1_type_5" ) ) );
		mResult.Add( CreateMessageData( "DEVIL_GIRL", LO.String( "event_script_9_1_type_6" ) ) );
		mResult.Add( CreateMessageData( "ENDING_DEVIL_HAPPY", LO.String( "event_script_9_1_type_7" ) ) );
		mResult.Add( CreateMessageData( "DEVIL_GIRL", LO.String( "event_script_9_1_type_8" ) ) );
		mResult.Add( CreateMessageData( "DEVIL_GIRL", LO.String( "event_script_9_1_type_9" ) ) );
		mPlayController.ShowCharacterUserMessagePopup( mResult, this.gameObject, "CONV_TYPE3" );
	}

	public void AnimationType8()
	{
		// The cover animation runs while AnimationType9 waits 1.5 seconds to show the last line.
		mPlayController.mBlackCoverUnderUI.ShowHideAnimation( this.gameObject, "READY_ENDING" );
	}

	public void AnimationType9()
	{
		List<ConversationData> mResult = new List<ConversationData>();
		mResult.Add( CreateMessageData( "ENDING_DEVIL", LO.String( "event_script_9_1_type_10" ) ) );
		mPlayController.ShowCharacterUserMessagePopup( mResult, this.gameObject, "CONV_TYPE4" );
	}

	public void MoveEnding()
	{
		Debug.Log ("MoveEnding");

		csPlayerSecure.GetInstance().SetString( "IS_ENDING_MAIN_MODE", "Y" );
		Application.LoadLevel( "SceneMain" );
	}

	public void ShowShadow()
	{
	}
}



/// <summary>
/// Plays FIRST_CONV, then SECOND_CONV with the cover lifted, then THIRD_CONV with the cover's
/// show-hide, then branches on Event_Current_Ending_Hidden.
/// </summary>
public class csEventTileMap_9_2 : MonoBehaviour {
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csCharacterController mPlayerController;

	void Start () {
		mPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		mPlayerController.gameObject.SetActive( false );

		csPlayerSecure.GetInstance().SetString( "Event_Ending_Type_Done_Real", "Y" );
	}

	public void SettingDoneListener()
	{
		Invoke( "AnimationType1", 0f );
	}

	public void BlackCoverEnableAnimationDoneTag( string _tag )
	{
		if( _tag == "ANIMATIONDONE" )
		{
			Debug.Log ("BlackCoverEnableAnimationDoneTag  => ANIMATIONDONE");
		}
	}

	public void MessagePopupCloseTag( string _tag )
	{
		// The paired steps are invoked with the same delay, so each popup and its cover animation
		// start in the same frame; THIRD_CONV waits 1 second before the branch.
		if( _tag == "FIRST_CONV" )
		{
			Invoke ("AnimationType2", 0f );
			Invoke ("AnimationType1_2", 0f );
		}
		else if( _tag == "SECOND_CONV" )
		{
			Invoke ("AnimationType3", 0f );
			Invoke ("AnimationType4", 0f );			
		}
		else if( _tag == "THIRD_CONV" )
		{
			Invoke ("AnimationType5", 1f );			
		}
	}

	public void AnimationType1()
	{
		List<string> mPopupText = new List<string> ();
		mPopupText.Add( LO.String( "event_script_9_2_type_1" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_2" ) );
		mPlayController.ShowUserMessagePopup( mPopupText, this.gameObject, "FIRST_CONV" );
	}

	public void AnimationType1_2()
	{
		// The null target and empty tag request no callback here; the chain goes on from the
		// SECOND_CONV close instead.
		mPlayController.mBlackCoverUnderUI.DisableAnimation( null, string.Empty );
	}

	public void AnimationType2()
	{
		List<string> mPopupText = new List<string> ();
		mPopupText.Add( LO.String( "event_script_9_2_type_3" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_4" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_5" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_6" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_7" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_8" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_9" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_10" ) );
		mPlayController.ShowUserMessagePopup( mPopupText, this.gameObject, "SECOND_CONV" );
	}

	public void AnimationType3()
	{
		List<string> mPopupText = new List<string>();
		mPopupText.Add( LO.String( "event_script_9_2_type_11" ) );
		mPopupText.Add( LO.String( "event_script_9_2_type_12" ) );
		mPlayController.ShowUserMessagePopup( mPopupText, this.gameObject, "THIRD_CONV" );
	}

	public void AnimationType4()
	{
		mPlayController.mBlackCoverUnderUI.ShowHideAnimation( this.gameObject, "ANIMATIONDONE" );
	}


	public void AnimationType5()
	{
		// Only exactly "Y" takes the hidden route; empty or any other value plays the normal
		// ending.
		string mCurrentState = mInfoController.GetStringData( "Event_Current_Ending_Hidden" );
		if( mCurrentState == "Y" )
		{
			Dictionary<string, string> mResult = new Dictionary<string, string>();
			// The destination is given as string pairs: map TileMap_9_1_generated, facing LEFT, at
			// tile X 11, Y 17.
			mResult.Add( "NAME", "TileMap_9_1_generated" );
			mResult.Add( "UserCurrentMapDirection", "LEFT" );
			mResult.Add( "UserCurrentMapPosX", "11" );
			mResult.Add( "UserCurrentMapPosY", "17" );
			mPlayController.TempMoveMap( mResult );
		}
		else
		{
			Invoke ("ShowShadow", 0f );
			Invoke ("MoveEnding", 1.2f );
		}
	}

	public void MoveEnding()
	{
		Debug.Log ("MoveEnding");

		csPlayerSecure.GetInstance().SetString( "IS_ENDING_MAIN_MODE", "Y" );
		
		Application.LoadLevel( "SceneMain" );

	}

	public void ShowShadow()
	{
		mPlayController.mBlackCoverUnderUI.ShowHideAnimation( this.gameObject, "This_Is_Ending" );
	}
}
