/*
 * Runs the 5_1 hall tile: inspecting plays a breath sound and shows a message, passing this object
 * as listener only while the frozen seeds can be taken, so that closing it offers a two-option
 * choice that grants them. Using the berries consumes one, sets Event_5_1_HallEvent_Done and runs
 * the bridge check, which reads flags also written by the flower and tree scripts.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_1_hall : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public GameObject mLockDoorTile1;
	public GameObject mLockDoorTile2;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	/// <summary>
	/// Both branches show the same text; the listener alone decides whether MessagePopupClose
	/// follows.
	/// </summary>
	public void StartCustomEvent(string _option)
	{
		bool _haveItem = mInfoController.ItemEnableGetState( "item_5_1_frozen_seeds" );
		AudioController.Play( "sound_5_05_small_breath" );
		if( _haveItem == true )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_1_type_2" ), this.gameObject, string.Empty );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_1_type_2" ), null, string.Empty );
		}
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_5_4_berries" )
		{
			mInfoController.SubItemCount( "item_5_4_berries", "1" );
			// Set before the check so this step already counts among the four flags.
			mInfoController.SetStringData( "Event_5_1_HallEvent_Done", "Y" );
			CheckAllBridgeEventDone();
		}
	}

	public void MessagePopupClose()
	{
		List<string> _list = new List<string>();
		_list.Add( LO.String( "event_script_4_2_type_3" ) );
		_list.Add( LO.String( "event_object_nothing_special" ) );

		mPlayController.ShowActionPopup ( _list, this.gameObject );
	}

	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			// Item state is checked again before granting; any index other than "0" does nothing.
			bool _haveItem = mInfoController.ItemEnableGetState( "item_5_1_frozen_seeds" );
			if( _haveItem == true )
			{
				mInfoController.AddItemCount( "item_5_1_frozen_seeds", "1" );
				mInfoController.SetItemDiable( "item_5_1_frozen_seeds" );
				mPlayController.ShowMessagePopup( LO.String( "event_script_5_1_type_3" ), null, string.Empty );
			}
		}
	}

	/// <summary>
	/// Unlocks the bridge only when the flower, hall and both tree flags are all "Y". The early
	/// return on the unlock flag stops the popup, shake and sound from repeating.
	/// </summary>
	public void CheckAllBridgeEventDone()
	{
		string _unlock = mInfoController.GetStringData( "Event_Unlock_switch_bridge" );
		if( _unlock == "Y" )
		{
			return;
		}

		string _flowerDone = mInfoController.GetStringData( "Event_5_2_flower_Done" );
		string _hallEventDone = mInfoController.GetStringData( "Event_5_1_HallEvent_Done" );
		string _tree53Done = mInfoController.GetStringData( "Event_5_3_Tree_Done" );
		string _tree54Done = mInfoController.GetStringData( "Event_5_4_Tree_Done" );

		if( _flowerDone == "Y" && _hallEventDone == "Y" && _tree53Done == "Y" && _tree54Done == "Y" )
		{
			mInfoController.SetStringData( "Event_Unlock_switch_bridge", "Y" );

			// Both lock-door tiles are refreshed after the unlock flag is written.
			csItemHaveEvent _script1 = mLockDoorTile1.GetComponent<csItemHaveEvent>();
			_script1.RefreshEventTileState();

			csItemHaveEvent _script2 = mLockDoorTile2.GetComponent<csItemHaveEvent>();
			_script2.RefreshEventTileState();

			List<string> _list = new List<string>();
			_list.Add( LO.String( "event_script_5_1_type_4" ) );
			_list.Add( LO.String( "event_script_5_1_type_5" ) );

			mPlayController.ShowUserMessagePopup( _list, null, string.Empty );
			mPlayController.ShakeScreen();

			AudioController.Play( "sound_5_09_bridge_connection" );
		}
	}
}
