/*
 * Inspecting the 6_5 bookshelf plays a bookcase sound and shows three lines in one user message
 * popup. This object is passed as listener, but its close and choice handlers are empty, so
 * nothing in this script follows the popup and no state changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_6_5_bookshelf : MonoBehaviour 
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
		AudioController.Play( "sound_1_95_bookcase2" );

		List<string> _list = new List<string>();
		_list.Add( LO.String( "event_script_6_5_type_21" ) );
		_list.Add( LO.String( "event_script_6_5_type_22" ) );
		_list.Add( LO.String( "event_script_6_5_type_23" ) );
		mPlayController.ShowUserMessagePopup( _list, this.gameObject, string.Empty  );
	}
	
	public void ItemUseForTileObject( string _key )
	{
		
	}
	
	public void MessagePopupClose()
	{		

	}
	
	public void PopupSelectResult( string _selectIndex )
	{

	}
}
