/*
 * Opens a locked door tile with the cutter item. The break state lives in the string store under
 * mEventKey, with empty meaning still locked. Using "item_1_5_depot_cutter" on a locked door plays
 * sounds, consumes one cutter, stores "Y" and tells the current map to refresh. After that, and
 * also in Start, RefreshEventTileState is sent to this object's components.
 */
using UnityEngine;

public class csEvent_1_7_lockdoor : MonoBehaviour {

	public GameObject mCandleObject;
	public string mDoorIndex = "1";
	public string mEventKey = "Event_1_7_break";

	// Use this for initialization
	void Start () {
		RefreshEventState ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void RefreshEventState()
	{
		// SendMessage reaches every component on this GameObject that has the method, and by
		// default it logs an error if none of them has a receiver.
		gameObject.SendMessage ( "RefreshEventTileState");
	}
	
	public void ItemUseForTileObject( string _key )
	{
		if (_key != "item_1_5_depot_cutter") {
			return;
		}

		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		csGameInfoController infoController = gameControllerObject.GetComponent<csGameInfoController> ();

		string breakState = infoController.GetStringData ( mEventKey );

		// A door that is already broken skips the sounds and the item cost, so the cutter is not
		// consumed a second time.
		if (breakState == string.Empty) {

			AudioController.Play( "sound_1_43_cutting" );
			AudioController.Play( "sound_0_17_door_lock_open" ,100f , 1.2f );

			string result = infoController.SubItemCount (_key , "1");

			Debug.Log("ItemUserForTileObject:" + result);
			
			infoController.SetStringData( mEventKey , "Y" );
			RefreshedTileMapState();
		} 

		RefreshEventState ();
	}

	public void RefreshedTileMapState()
	{
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		csPlayGameController playController = gameControllerObject.GetComponent<csPlayGameController> ();
		// mCurrentMapString names the active map object. Find returns null when no active object
		// has that name, and the check below covers that case.
		GameObject mapObject = GameObject.Find(playController.mCurrentMapString);

		if (mapObject != null) {

			mapObject.SendMessage("RefreshedTileMapState");
		}
	}
}
