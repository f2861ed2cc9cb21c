/*
 * Shows a readable message on 6_2. Inspecting opens text with this object as listener, and its
 * close offers a two-option choice. Choosing index "0" shows a follow-up text without a listener,
 * which ends the chain. No state is saved, so the sequence can repeat.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_6_2_message : MonoBehaviour 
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
		// Other indices close without further text.
		if( _selectIndex == "0" )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_6_2_type_3" ), null, string.Empty );
		}
	}
}
