/*
 * Handles the 5_4 small tree that holds berries. Using the twig consumes it, shows three lines
 * tagged "ItemGet", marks Event_5_4_Tree_Done and hides mBerryObject; the close with that tag adds
 * the berries and disables them for pickup. Inspecting plays a sound and, while the berries can
 * still be taken, shows a message with this object as listener.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_4_tree : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	
	public GameObject mBerryObject;
	
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		RefreshState();
	}

	public void StartCustomEvent(string _option)
	{
		AudioController.Play( "sound_5_74_small_tree" );

		bool _haveItem = mInfoController.ItemEnableGetState( "item_5_4_berries" );
		if( _haveItem == true )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_4_type_5" ), this.gameObject, string.Empty );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_4_type_6" ), null, string.Empty );
		}
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_5_3_twig" )
		{
			AudioController.Play( "sound_5_33_stick_break" );

			mInfoController.SubItemCount( "item_5_3_twig", "1" );
			List<string> _list = new List<string>();
			_list.Add( LO.String( "event_script_5_4_type_7" ) );
			_list.Add( LO.String( "event_script_5_4_type_8" ) );
			_list.Add( LO.String( "event_script_5_4_type_9" ) );
			// The "ItemGet" tag is what MessagePopupCloseTag checks to grant the berries, so the
			// item arrives only after this popup closes.
			mPlayController.ShowUserMessagePopup( _list, this.gameObject, "ItemGet" );

			mInfoController.SetStringData( "Event_5_4_Tree_Done", "Y" );
			RefreshState();
		}
	}

	public void MessagePopupClose()
	{
		mPlayController.ShowMessagePopup( LO.String( "event_script_5_4_type_10" ), null, string.Empty );
	}

	public void MessagePopupCloseTag( string _tag )
	{
		if( _tag == "ItemGet" )
		{
			mInfoController.AddItemCount( "item_5_4_berries", "1" );
			mInfoController.SetItemDiable( "item_5_4_berries" );
		}
	}

	public void PopupSelectResult( string _selectIndex )
	{
		
	}

	/// <summary>
	/// Only the exact value "Y" hides the berries; Start calls this so a loaded game matches the
	/// flag.
	/// </summary>
	public void RefreshState()
	{
		string _done = mInfoController.GetStringData( "Event_5_4_Tree_Done" );
		if( _done == "Y" )
		{
			mBerryObject.SetActive( false );
		}
		else
		{
			mBerryObject.SetActive( true );
		}
	}
}
