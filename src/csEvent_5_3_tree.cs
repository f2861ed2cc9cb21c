/*
 * Handles the 5_3 tree. Inspecting plays a sound and picks a text by the Event_5_3_Tree_save flag.
 * The first popup closed with this object as listener sets that flag and then grants one twig.
 * Using the scissors consumes them, shows a message with this object as listener and marks
 * Event_5_3_Tree_Done.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_3_tree : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
		AudioController.Play( "sound_5_71_tree" );

		string _save = mInfoController.GetStringData( "Event_5_3_Tree_save" );
		if( _save == "Y" )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_3_type_2" ), null, string.Empty );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_3_type_3" ), null, string.Empty );
		}
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_5_2_garden_scissors" )
		{
			AudioController.Play( "sound_5_26_sawing_tree" );

			mInfoController.SubItemCount( "item_5_2_garden_scissors", "1" );
			List<string> _list = new List<string>();
			_list.Add( LO.String( "event_script_5_3_type_4" ) );
			mPlayController.ShowUserMessagePopup( _list, this.gameObject, string.Empty );
			mInfoController.SetStringData( "Event_5_3_Tree_Done", "Y" );
		}
	}

	public void MessagePopupClose()
	{
		string _save = mInfoController.GetStringData( "Event_5_3_Tree_save" );
		// The empty check makes the twig a one-time reward; the flag is saved before the grant is
		// scheduled.
		if( _save == string.Empty )
		{
			mInfoController.SetStringData( "Event_5_3_Tree_save", "Y" );
			// Invoke with zero delay defers ShowItemGetMessage instead of opening the next popup
			// inside this close handler.
			Invoke( "ShowItemGetMessage", 0.0f );
		}
	}

	public void ShowItemGetMessage()
	{
		mPlayController.ShowMessagePopup( LO.String( "event_script_5_3_type_5" ), null, string.Empty );
		mInfoController.AddItemCount( "item_5_3_twig", "1" );
	}

	public void PopupSelectResult( string _selectIndex )
	{

	}
}
