/*
 * Handles the 5_2 flower bed. Inspecting shows one of two texts depending on
 * Event_5_2_flower_Done. Using the frozen seeds plays a sprout sound, sets that flag, consumes one
 * seed, runs the bridge check and shows the flower. RefreshState ties mFlowerObject's visibility
 * to the flag, and Start calls it so a loaded game shows the right state. The bridge check reads
 * the same four flags as the hall script.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_2_flower : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	public GameObject mFlowerObject;
	public GameObject mLockDoorTile1;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		RefreshState();
	}

	public void StartCustomEvent(string _option)
	{
		string _done = mInfoController.GetStringData( "Event_5_2_flower_Done" );
		// Only an empty flag counts as not done; any other value, not just "Y", selects the second
		// text.
		if( _done == string.Empty )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_2_type_2" ), null, string.Empty );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_5_2_type_3" ), null, string.Empty );
		}
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_5_1_frozen_seeds" )
		{
			AudioController.Play( "sound_5_18_sprout" );

			// Flag first, then the check, so this step counts; RefreshState last so the flower
			// appears.
			mInfoController.SetStringData( "Event_5_2_flower_Done", "Y" );
			mInfoController.SubItemCount( "item_5_1_frozen_seeds", "1" );
			CheckAllBridgeEventDone();
			RefreshState();
		}
	}

	public void MessagePopupClose()
	{

	}

	public void PopupSelectResult( string _selectIndex )
	{

	}

	public void RefreshState()
	{
		string _done = mInfoController.GetStringData( "Event_5_2_flower_Done" );
		if( _done == string.Empty )
		{
			mFlowerObject.SetActive( false );
		}
		else
		{
			mFlowerObject.SetActive( true );
		}
	}

	/// <summary>
	/// Same rule as the hall's bridge check: all four flags must be "Y" and the unlock flag not yet
	/// set. Here only mLockDoorTile1 is refreshed.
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
			
			csItemHaveEvent _script1 = mLockDoorTile1.GetComponent<csItemHaveEvent>();
			_script1.RefreshEventTileState();
			
			List<string> _list = new List<string>();
			_list.Add( LO.String( "event_script_5_1_type_4" ) );
			_list.Add( LO.String( "event_script_5_1_type_5" ) );
			
			mPlayController.ShowUserMessagePopup( _list, null, string.Empty );
			mPlayController.ShakeScreen();
			
			AudioController.Play( "sound_5_09_bridge_connection" );
		}
	}
}
