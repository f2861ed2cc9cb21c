/*
 * Same message, choice and follow-up chain as the 6_2 message script, with the same opening text
 * but a different follow-up for index "0". Inspecting passes this object as listener so
 * MessagePopupClose opens the choice. The final message has no listener, so the chain stops there
 * and can be repeated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_6_4_message : MonoBehaviour 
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
		mPlayController.ShowMessagePopup( LO.String( "event_script_6_2_type_2" ), this.gameObject, string.Empty  );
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
	
	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_6_4_type_1" ), null, string.Empty );
		}
	}
}
