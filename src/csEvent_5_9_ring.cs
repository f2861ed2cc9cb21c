/*
 * Drives the ring pickup in area 5_9, offered only once the gargoyle is broken. Inspecting opens a
 * message with this object as listener, and its close offers a two-option choice. Choosing index
 * "0" adds the ring, disables it, shows a second message with this object as listener again and
 * refreshes the tile map; closing that second message spawns the monster.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_9_ring : MonoBehaviour
{
	public csEventTileMap_5_9 mTileController;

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
		string _done = mInfoController.GetStringData( "Event_5_9_gargoyl_Broken" );
		bool _haveItem = mInfoController.ItemEnableGetState( "item_5_9_ring" );

		// Without the ring available or the broken flag, inspecting does nothing.
		if( _haveItem == true && _done == "Y" )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_9_type_1" ), this.gameObject, string.Empty );
		}
	}

	public void ItemUseForTileObject( string _key )
	{
	}

	public void MessagePopupClose()
	{
		bool _haveItem = mInfoController.ItemEnableGetState( "item_5_9_ring" );
		
		if( _haveItem == true )
		{
			List<string> _list = new List<string>();
			_list.Add( LO.String( "event_object_item_get" ) );
			_list.Add( LO.String( "event_object_nothing_special" ) );
			mPlayController.ShowActionPopup ( _list, this.gameObject );
		}
		else
		{
			// This close arrives after the pickup message, when the ring is no longer
			// takeable. That path spawns the monster.
			mTileController.CreateMonster();
		}
	}
	
	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			mInfoController.AddItemCount( "item_5_9_ring", "1" );
			mInfoController.SetItemDiable( "item_5_9_ring" );
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_9_type_2" ), this.gameObject, string.Empty );
			// RefreshTileState runs while the pickup message is open; the monster comes only when
			// it closes.
			mTileController.RefreshTileState();
		}
	}
}
