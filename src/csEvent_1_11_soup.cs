/*
 * A soup pot that gives item_1_11_soup. StartCustomEvent refuses while the player holds one or the
 * item is disabled; otherwise its popup, given this object, leads to a take-or-leave choice, and
 * ItemGet adds one soup and disables the item.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_11_soup : MonoBehaviour {
	private GameObject mPlayGameController;
	public string mItemKey = "item_1_11_soup";

	void Start () {
		mPlayGameController = GameObject.Find( "PlayGameController" );
	}

	public void StartCustomEvent( string _option )
	{
		csPlayGameController mController = mPlayGameController.GetComponent<csPlayGameController>();
		csGameInfoController mGController = mPlayGameController.GetComponent<csGameInfoController>();
		
		string mItemCount = mGController.ItemCount( mItemKey );

		// For example, a count of 0 with the item still enabled is the only path to the hot-soup
		// popup; a count of 1 or a disabled item refuses.
		if( (int.Parse( mItemCount ) > 0 ) || ( mGController.ItemEnableGetState( mItemKey ) == false ) )
		{
			mController.ShowMessagePopup( LO.String("event_object_not_enough_soup"), null, string.Empty );

			AudioController.Play( "sound_1_89_empty_pot" );
		}
		else
		{
			AudioController.Play( "sound_1_87_soup_pot" );

			mController.ShowMessagePopup( LO.String("event_object_hot_soup"), this.gameObject, string.Empty );
		}
	}

	public void MessagePopupClose()
	{
		csPlayGameController mController = mPlayGameController.GetComponent<csPlayGameController>();

		List<string> mSelections = new List<string>();
		mSelections.Add( LO.String("event_object_item_get") );
		mSelections.Add( LO.String("event_object_nothing_special") );
		mController.ShowActionPopup( mSelections, this.gameObject );
	}

	public void PopupSelectResult( string _selectIndex )
	{
		if( _selectIndex == "0" )
		{
			// Deferred by Invoke, so the grant runs after this callback returns.
			Invoke ("ItemGet", 0f );
		}
		else if( _selectIndex == "1" )
		{
			Debug.Log ("아무것도 하지 않는다.");
		}
	}

	public void ItemGet()
	{
		csGameInfoController mController = mPlayGameController.GetComponent<csGameInfoController>();

		mController.AddItemCount( mItemKey, "1" );
		mController.SetItemDiable( mItemKey );
	}
}
