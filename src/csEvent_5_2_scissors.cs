/*
 * Lets the player pick up the garden scissors in area 5_2. While the scissors can be taken,
 * inspecting shows a message with this object as listener, and closing it offers a two-option
 * choice. Choosing index "0" adds the item, disables it for pickup and refreshes mScissorObject,
 * whose visibility follows ItemEnableGetState.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_2_scissors : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	public GameObject mScissorObject;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		RefreshState();
	}

	public void StartCustomEvent(string _option)
	{
		bool _haveItem = mInfoController.ItemEnableGetState( "item_5_2_garden_scissors" );
		if( _haveItem == true )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_2_type_4" ), this.gameObject, string.Empty );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_4_2_type_2" ), null, string.Empty );
		}
	}

	/// <summary>
	/// Called from Start as well, so the shown object matches the saved item state on load.
	/// </summary>
	public void RefreshState()
	{
		bool _haveItem = mInfoController.ItemEnableGetState( "item_5_2_garden_scissors" );
		mScissorObject.SetActive( _haveItem );
	}

	public void ItemUseForTileObject( string _key )
	{

	}

	public void MessagePopupClose()
	{
		List<string> _list = new List<string>();
		_list.Add( LO.String( "event_object_item_get" ) );
		_list.Add( LO.String( "event_object_nothing_special" ) );
		
		mPlayController.ShowActionPopup ( _list, this.gameObject );
	}

	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			// RefreshState comes after SetItemDiable so it reads the updated state.
			mInfoController.AddItemCount( "item_5_2_garden_scissors", "1" );
			mInfoController.SetItemDiable( "item_5_2_garden_scissors" );
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_2_type_5" ), null, string.Empty );
			RefreshState();
		}
	}
}
