/*
 * Runs the box-with-cutter event as a chain of popups tied to this object. A touch first checks
 * whether "item_1_5_depot_cutter" is still enabled; if it is not, the box is reported empty.
 * Otherwise a message opens, and its close offers a two-way choice. Choosing "0" gives one cutter,
 * disables the item and shows a message tagged "ITEMGET". That tagged close then plays a scream
 * and shows one more message.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_5_cutter : MonoBehaviour {

	private GameObject mPlayGameController;
	
	// Use this for initialization
	void Start () {
		mPlayGameController = GameObject.Find ("PlayGameController");
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void StartCustomEvent( string _option )
	{
		csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
		csGameInfoController infoController = mPlayGameController.GetComponent<csGameInfoController>();

		bool isRemove = infoController.ItemEnableGetState( "item_1_5_depot_cutter");

		if (!isRemove) {
			playController.ShowMessagePopup(LO.String("event_object_nothing_in_box"));
			AudioController.Play("sound_1_31_barrel");
			return;
		}

		playController.ShowMessagePopup(LO.String("event_object_cutter_on_box"), gameObject );
	}

	public void MessagePopupClose()
	{
		csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
		
		List<string> messageList = new List<string> ();
		
		messageList.Add (LO.String ("event_object_item_get"));
		messageList.Add (LO.String ("event_object_nothing_special"));
		
		playController.ShowActionPopup (messageList, gameObject);
	}

	
	public void MessagePopupCloseTag( string _tag )
	{		
		if (_tag == "ITEMGET") {
			// Runs through a zero-delay Invoke instead of a direct call, so MessageShow_1 executes
			// later from Unity's scheduler rather than inside the current close handling.
			Invoke( "MessageShow_1" , 0.0f );		
		}
	}

	public void PopupSelectResult( string _selectIndex )
	{
		// Index "0" is the first list entry, the item-get choice. Index "1" takes no action.
		if (_selectIndex == "0") {
			
			csGameInfoController infoController = mPlayGameController.GetComponent<csGameInfoController>();			
			infoController.AddItemCount( "item_1_5_depot_cutter" , "1" );
			infoController.SetItemDiable( "item_1_5_depot_cutter" );
			
			
			csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
			playController.ShowMessagePopup( LO.String( "event_object_cutter_get_cutter") , gameObject , "ITEMGET" );
			
		} else if( _selectIndex == "1")
	    {
		}
	}

	public void MessageShow_1()
	{
		AudioController.Play( "sound_1_96_girl_scream" );
		
		csPlayGameController playController  = mPlayGameController.GetComponent<csPlayGameController>();
		playController.ShowMessagePopup( LO.String( "event_object_sound_outside") );
	}

	public void MessageShow_2()
	{

	}

}
