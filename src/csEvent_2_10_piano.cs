/*
 * Keeps a piano's sprite and message in step with two flags in the string store.
 * "Event_2_10_piano1" is set by using the piano key, and "Event_2_10_piano2" is set by using the
 * score. Each check falls back to the earlier stage, so sprite 3 and message type 3 need both
 * flags to be non-empty. Every item use ends in RefreshPianoState, and both accepted items
 * schedule ShowMessage one second later to play the lock sound and show the opening text.
 */
using UnityEngine;

public class csEvent_2_10_piano: MonoBehaviour {
	
	public GameObject 			mPlayObject;
	public csPlayGameController	mPlayController;
	public csGameInfoController mInfoController;
	public GameObject			mDoorTile;
	
	public GameObject			mPianoObject;
	
	// Use this for initialization
	void Start () {
		
		mPlayObject = GameObject.Find ("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController> ();
		
		mInfoController = mPlayObject.GetComponent<csGameInfoController> ();
		
		RefreshPianoState ();
	}
	
	
	// Orders message when player touch this tile
	public void StartCustomEvent( string _option )
	{
		string state1 = mInfoController.GetStringData ("Event_2_10_piano1");
		
		if (state1 == string.Empty) {
			mPlayController.ShowMessagePopup( LO.String( "event_script_2_10_type_1" ));
		} else {
			string state2 = mInfoController.GetStringData("Event_2_10_piano2");

			if (state2 == string.Empty) {
				mPlayController.ShowMessagePopup( LO.String( "event_script_2_10_type_2" ));						
			} else {
				mPlayController.ShowMessagePopup( LO.String( "event_script_2_10_type_3" ));
			}
		}
	}
	
	/// <summary>
	/// The "as Sprite" cast yields null when the path holds no Sprite, which leaves the renderer
	/// without a sprite. Example: piano1 set to "Y" with piano2 empty loads f2_concert_piano_2.
	/// </summary>
	public void RefreshPianoState()
	{
		SpriteRenderer spriteRenderer = mPianoObject.GetComponent<SpriteRenderer> ();
		
		string state1 = mInfoController.GetStringData ("Event_2_10_piano1");

		if (state1 == string.Empty) {
			spriteRenderer.sprite = Resources.Load ("images/object/f2_concert_piano_1", typeof(Sprite)) as Sprite;
			
		} else {
			
			string state2 = mInfoController.GetStringData ("Event_2_10_piano2");
			
			
			if (state2 == string.Empty) {
				spriteRenderer.sprite = Resources.Load ("images/object/f2_concert_piano_2", typeof(Sprite)) as Sprite;
			} else {
				spriteRenderer.sprite = Resources.Load ("images/object/f2_concert_piano_3", typeof(Sprite)) as Sprite;
			}
			
			
		}

	}
	
	public void ItemUseForTileObject( string _key )
	{
		if (_key == "item_2_5_piano_key") {
			mInfoController.SetStringData( "Event_2_10_piano1" , "Y" );
			mInfoController.SubItemCount( "item_2_5_piano_key" ,"1");
			// Tells the door tile to re-read its state now that piano1 is set.
			mDoorTile.SendMessage("RefreshEventTileState");

			AudioController.Play( "sound_2_61_piano" );
			csBGMManager.GetInstance().PauseTimer(9.0f);
			Invoke( "ShowMessage" , 1f);
		}
		
		// This is a separate if, not an else-if. piano2 gets set even while piano1 is still empty,
		// and in that case RefreshPianoState keeps showing stage 1.
		if (_key == "item_2_9_piano_score") {
			
			csBGMManager.GetInstance().PlayBGM("BGM_floor_2_Op40");

			mInfoController.SetStringData( "Event_2_10_piano2" , "Y" );
			mInfoController.SubItemCount( "item_2_9_piano_score" ,"1");			
			AudioController.Play( "sound_2_63_piano_score_put_up" );
			AudioController.Play( "sound_0_17_door_lock_open" , 100f , 0.5f);
			AudioController.Play( "bgm_e_minor_prelude");

			Invoke( "ShowMessage" , 1f);
		}
		
		RefreshPianoState ();

	}
	
	public void ShowMessage()
	{
		AudioController.Play("sound_0_17_door_lock_open");
		mPlayController.ShowMessagePopup( LO.String( "event_object_when_sound_open" ));
	}

}
