/*
 * Drives a gargoyle statue that is broken with a doll and then gives up a painting set. Using
 * "item_2_7_doll" shows a message tagged "Broken", and that tagged close runs BrokenGargoyl, which
 * stores "Event_2_arthall_broken", consumes the doll and plays the break animation. Touches and
 * choices read that flag each time. Once it is broken, choice "0" gives the painting set and sets
 * "Event_2_arthall_clear". Before it is broken, choice "0" shows a warning and sets mEventState to
 * 100, so the next close kills the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_2_4_gargoyle : MonoBehaviour {

	public GameObject			mGargoyleObject;

	public GameObject 			mPlayObject;
	public csPlayGameController	mGameController;
	public csGameInfoController mInfoContorller;

	/// <summary>
	/// Starts at 0. Only the value 100 is acted on, and nothing here resets it.
	/// </summary>
	private int					mEventState;

	// Use this for initialization
	void Start () {
		
		mPlayObject = GameObject.Find ( "PlayGameController");
		mGameController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoContorller = mPlayObject.GetComponent<csGameInfoController>();

		RefreshState ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ItemUseForTileObject( string _key )
	{
		if (_key != "item_2_7_doll") {
			return;
		}
		
		mGameController.ShowMessagePopup(LO.String("event_script_2_4_type_1") , gameObject , "Broken" );
	}

	/// <summary>
	/// Called from Start to put the animator into its default or broken state based on the stored
	/// flag.
	/// </summary>
	public void RefreshState()
	{
		string state = mInfoContorller.GetStringData ("Event_2_arthall_broken");

		if (state == string.Empty) {
						
			Animator gargoyleAni = mGargoyleObject.GetComponent<Animator>();			
			gargoyleAni.SetTrigger( "default" );  	
			
		} else {			
			
			Animator gargoyleAni = mGargoyleObject.GetComponent<Animator>();			
			gargoyleAni.SetTrigger( "broken" ); 
		}
	
	}

	public void BrokenGargoyl()
	{
		mInfoContorller.SetStringData( "Event_2_arthall_broken" , "Y");
		mInfoContorller.SubItemCount( "item_2_7_doll" , "1");
		
		Animator gargoyleAni = mGargoyleObject.GetComponent<Animator>();			
		gargoyleAni.SetTrigger( "brake" ); 
		
		AudioController.Play( "sound_2_28_Plaster_mold_down" );
	}
	
		// Orders message when player touch this tile
	
	public void StartCustomEvent( string _option )
	{
		AudioController.Play ("sound_2_64_statue");

		string state = mInfoContorller.GetStringData ("Event_2_arthall_broken");

		if (state == string.Empty) {			
			mGameController.ShowMessagePopup( LO.String("event_script_2_4_type_2") , gameObject );
			
		} else {

			bool clear = mInfoContorller.ItemEnableGetState( "item_2_4_painting_sets" );

			if (clear) {
				mGameController.ShowMessagePopup( LO.String("event_script_2_4_type_3") , gameObject );
			} else {
				mGameController.ShowMessagePopup( LO.String("event_script_2_4_type_4") , gameObject );
			}

		}
	}

	public void MessagePopupClose()
	{
		// Set by the unbroken branch of PopupSelectResult. Once the value is 100, every later
		// close kills the player and returns early.
		if (mEventState == 100) {

			GameObject player = mGameController.mPlayerObject;
			csCharacterController character = player.GetComponent<csCharacterController>();
			character.CharacterDie("Default" , 0.5f);

			return;
		}

		string state = mInfoContorller.GetStringData ("Event_2_arthall_broken");

		if (state == string.Empty) {
			// Action
			List<string> messageList = new List<string> ();
			
			messageList.Add (LO.String ("event_script_2_4_type_5"));
			messageList.Add (LO.String ("event_object_nothing_special"));
			
			mGameController.ShowActionPopup (messageList , gameObject);
			
		} else {
			
			// While the painting set is still enabled, the player is offered the chance to take
			// it; otherwise this close shows nothing.
			bool clear = mInfoContorller.ItemEnableGetState( "item_2_4_painting_sets" );
			
			if (clear) {
				List<string> messageList = new List<string> ();
				
				messageList.Add (LO.String ("event_object_item_get"));
				messageList.Add (LO.String ("event_object_nothing_special"));
				
				mGameController.ShowActionPopup (messageList , gameObject);
			} else {
				
			}
			
		}
	}
	
	public void MessagePopupCloseTag( string _tag )
	{
		if (_tag == "Broken") {
			// The zero-delay Invoke runs BrokenGargoyl after the close handling returns rather
			// than inside it.
			Invoke( "BrokenGargoyl" , 0.0f );
		}
	}
	
	public void PopupSelectResult( string _selectIndex )
	{
		if (_selectIndex == "0") {

			string state = mInfoContorller.GetStringData ("Event_2_arthall_broken");

			// Re-reads the flag so the result matches the branch the touch message used: broken
			// gives the reward, unbroken gives the fatal warning.
			if (state != string.Empty) {
				mInfoContorller.SetItemDiable("item_2_4_painting_sets");
				mInfoContorller.AddItemCount("item_2_4_painting_sets" , "1");
				mInfoContorller.SetStringData("Event_2_arthall_clear" , "Y");

			} else {
				mGameController.ShowMessagePopup( LO.String("event_script_2_4_type_6") , gameObject );
				mEventState = 100;
			}
		}
	}	

}
