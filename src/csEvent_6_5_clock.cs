/*
 * The 6_5 clock works as a save point and an item target. Inspecting shows a message, its close
 * offers a two-option choice, and index "0" opens the save-data list in "SAVE" mode. Using the
 * clockwork item starts the tile map's AnimationType2 and consumes one clockwork; any other item
 * is ignored. Unlike the 6_1 clock, no danger-mode flag is checked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_6_5_clock : MonoBehaviour 
{
	public csEventTileMap_6_5 mTileController;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csSaveLoadController mSaveController;

	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mSaveController = mPlayController.mSaveLoadController;
	}

	public void StartCustomEvent( string _option )
	{
		mPlayController.ShowMessagePopup( LO.String( "event_script_6_5_type_24" ), this.gameObject, string.Empty );
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_5_15_clockwork" )
		{
			mTileController.AnimationType2();
			mInfoController.SubItemCount( "item_5_15_clockwork", "1" );
		}
	}

	public void MessagePopupClose()
	{
		List<string> _list = new List<string>();
		_list.Add( LO.String( "event_script_6_5_type_25" ) );
		_list.Add( LO.String( "event_object_nothing_special" ) );
		mPlayController.ShowActionPopup ( _list, this.gameObject );
	}

	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			mSaveController.ShowSaveDataList( "SAVE" );
		}
	}
}
