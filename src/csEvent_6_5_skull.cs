/*
 * Lets the player take the clock hands at the 6_5 skull. While they can be taken, inspecting shows
 * a message with this object as listener, closing it offers a two-option choice, and index "0"
 * adds the clock hands and disables them for pickup. Otherwise a different text is shown without a
 * listener.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_6_5_skull : MonoBehaviour 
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
	
	public void StartCustomEvent( string _option )
	{
		bool _haveItem = mInfoController.ItemEnableGetState( "item_6_5_clock_hands" );
		if( _haveItem == true )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_6_5_type_28" ), this.gameObject, string.Empty );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_object_6_1_type_3" ), null, string.Empty );
		}
	}
	
	public void ItemUseForTileObject( string _key )
	{
		
	}
	
	public void MessagePopupClose()
	{
		// Item state is read again at close; if the clock hands are no longer takeable, the
		// fallback text is shown instead of the choice.
		bool _haveItem = mInfoController.ItemEnableGetState( "item_6_5_clock_hands" );
		
		if( _haveItem == true )
		{
			List<string> _list = new List<string>();
			_list.Add( LO.String( "event_script_4_2_type_3" ) );
			_list.Add( LO.String( "event_object_nothing_special" ) );
			mPlayController.ShowActionPopup ( _list, this.gameObject );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_object_6_1_type_3" ), null, string.Empty );
		}
	}
	
	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			mInfoController.AddItemCount( "item_6_5_clock_hands", "1" );
			mInfoController.SetItemDiable( "item_6_5_clock_hands" );
			mPlayController.ShowMessagePopup( LO.String( "event_script_6_5_type_29" ), null, string.Empty );
		}
	}
}
