/*
 * Handles the 7_1 bed, where the pocket watch is taken. Inspecting plays a bed sound and, while
 * the watch can be taken, shows a message with this object as listener; its close offers a
 * two-option choice. Index "0" adds the watch, disables it and shows a message tagged "GETITEM",
 * and closing that message starts the tile map's move animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_7_1_bed : MonoBehaviour 
{
	public csEventTileMap_7_1 mTileController;
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}
	
	public void StartCustomEvent( string _option )
	{
		AudioController.Play( "sound_1_69_bed" );
		
		bool _haveItem = mInfoController.ItemEnableGetState( "item_7_1_pocket_watch" );
		if( _haveItem == true )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_4_2_type_1" ), this.gameObject, string.Empty );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_4_3_type_3" ), null, string.Empty );
		}
	}
	
	public void ItemUseForTileObject( string _key )
	{
		
	}
	
	public void MessagePopupClose()
	{
		List<string> _list = new List<string>();
		_list.Add( LO.String( "event_script_4_2_type_3" ) );
		_list.Add( LO.String( "event_object_nothing_special" ) );
		
		mPlayController.ShowActionPopup ( _list, this.gameObject );
	}
	
	public void MessagePopupCloseTag( string _tag )
	{
		if( _tag == "GETITEM" )
		{
			mTileController.StartMoveAnimation();
		}
	}

	
	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			mInfoController.AddItemCount( "item_7_1_pocket_watch", "1" );
			mInfoController.SetItemDiable( "item_7_1_pocket_watch" );
			// The "GETITEM" tag routes this message's close to MessagePopupCloseTag and so to the
			// move animation.
			mPlayController.ShowMessagePopup( LO.String( "event_script_7_1_type_1" ), this.gameObject, "GETITEM" );
		}
	}
}
