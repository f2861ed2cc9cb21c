/*
 * Picks a paper's sprite and touch text from "Event_2_arthall_clear", which is read once in Start.
 * Empty gives the first paper image and message; any other value gives the second. RefreshState
 * uses only the cached mState, so it reflects a change only after mState is read again.
 */
using UnityEngine;

public class csEvent_2_2_message : MonoBehaviour {

	public GameObject			mMessageObject;
	public csGameInfoController mInfoController;
	public csPlayGameController	mGamePlayController;		
	public string				mState = string.Empty;
	
	// Use this for initialization
	void Start () {
		
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");

		mGamePlayController = gameControllerObject.GetComponent<csPlayGameController>();
		mInfoController = gameControllerObject.GetComponent<csGameInfoController> ();
		
		mState = mInfoController.GetStringData("Event_2_arthall_clear");

		RefreshState ();
	}
	
	public void RefreshState()
	{
		SpriteRenderer spriteRenderer = mMessageObject.GetComponent<SpriteRenderer>();
		
		if (mState == string.Empty) {
			
			spriteRenderer.sprite = Resources.Load ("images/object/f2aisle_2_paper", typeof(Sprite)) as Sprite;
			
		} else {
			spriteRenderer.sprite = Resources.Load ("images/object/f2aisle_2_paper2", typeof(Sprite)) as Sprite;
		}
	}
	
	public void StartCustomEvent( string _option )
	{
		if (mState == string.Empty) {
			mGamePlayController.ShowMessagePopup( LO.String("event_script_2_2_type_1"));
		} else {
			mGamePlayController.ShowMessagePopup( LO.String("event_script_2_2_type_2"));
		}
	}
}
