/*
 * Shows or hides a doll on a tile based on the enable state of "item_2_1_doll_piece", and lets the
 * player take it. A touch is ignored while any "item_1_6_light_out" is held or while the doll item
 * is disabled. Otherwise a sound plays and a message tied to this object appears, followed by a
 * take-or-ignore choice. Taking adds one doll piece and disables the item, and DollStateRefresh
 * runs after every choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_2_1_doll : MonoBehaviour {

	public GameObject mDollObject;

	public GameObject mPlayGameController;
	
	// Use this for initialization
	void Start () {
		mPlayGameController = GameObject.Find ("PlayGameController");
		Debug.Log ("PlayGameController");

		DollStateRefresh ();
	}

	public void DollStateRefresh()
	{
		csGameInfoController infoController = mPlayGameController.GetComponent<csGameInfoController>();		
		bool dollActive = infoController.ItemEnableGetState( "item_2_1_doll_piece" );

		mDollObject.SetActive (dollActive);

		csTileInfo tileInfo = gameObject.GetComponent<csTileInfo> ();
		// The doll blocks movement: while it is visible the tile cannot be walked on, and once it
		// is hidden the tile can.
		tileInfo.mEnableMove = !dollActive;
	}

	// Update is called once per frame
	void Update () {

	}

	public void StartCustomEvent( string _option )
	{
		csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
		csGameInfoController infoController = mPlayGameController.GetComponent<csGameInfoController>();
		
		string candleCount = infoController.ItemCount( "item_1_6_light_out" );
		
		
		// int.Parse throws if ItemCount returns text that is not a number. Any positive count
		// returns silently, with no popup and no sound.
		if (int.Parse (candleCount) > 0 || !infoController.ItemEnableGetState( "item_2_1_doll_piece" )) {
			return;
		}

		AudioController.Play( "sound_1_38_doll" );
		
		playController.ShowMessagePopup(LO.String("event_script_2_1_type_1"), gameObject );
		
	}
	
	public void MessagePopupClose()
	{
		csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
		
		List<string> messageList = new List<string> ();
		
		messageList.Add (LO.String ("event_object_item_get"));
		messageList.Add (LO.String ("event_object_nothing_special"));
		
		playController.ShowActionPopup (messageList, gameObject);
	}
	
	public void PopupSelectResult( string _selectIndex )
	{
		if (_selectIndex == "0") {
			
			csGameInfoController infoController = mPlayGameController.GetComponent<csGameInfoController>();			
			infoController.AddItemCount( "item_2_1_doll_piece" , "1" );
			infoController.SetItemDiable( "item_2_1_doll_piece" );

			
		} else if( _selectIndex == "1")
	    {
		}

		DollStateRefresh ();
	}

}
