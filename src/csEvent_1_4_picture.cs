/*
 * Shows a picture whose text and blood overlay depend on the enable state of
 * "item_1_5_depot_cutter", which is read once in Start into mState. While that state is true, the
 * blood object is hidden and a touch gives the plain message. When it is false, the blood shows
 * and a touch gives the blood message along with a sound.
 */
using UnityEngine;

public class csEvent_1_4_picture : MonoBehaviour {
	
	public csGameInfoController			mController;
	public csPlayGameController			mGamePlayController;
	/// <summary>
	/// Holds the same component as mController.
	/// </summary>
	public csGameInfoController			mInfoController;
	
	public GameObject 					mBloodObject;
	public bool							mState = true;
	
	// Use this for initialization
	void Start () {
		
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		
		mController = gameControllerObject.GetComponent<csGameInfoController> ();
		
		mGamePlayController = gameControllerObject.GetComponent<csPlayGameController>();
		
		mInfoController = gameControllerObject.GetComponent<csGameInfoController> ();
		
		mState = mInfoController.ItemEnableGetState( "item_1_5_depot_cutter" );

		if (mState) {
			mBloodObject.SetActive(false);
		} else {
			mBloodObject.SetActive(true);
		}


	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	// Orders message when player touch this tile
	public void StartCustomEvent( string _option )
	{		
		if (mState) {
			mGamePlayController.ShowMessagePopup(LO.String("event_object_pic_earing_girl"));
		} else {
			
			mGamePlayController.ShowMessagePopup(LO.String("event_object_pic_earing_girl_blood"));
			AudioController.Play( "sound_1_81_blood2" );
		}
		
		
	}
	
}
