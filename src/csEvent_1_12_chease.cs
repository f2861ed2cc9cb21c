using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_12_chease : MonoBehaviour {
	private GameObject mPlayGameController;

	private string mCurrentType = string.Empty;

	void Start () {
		mPlayGameController = GameObject.Find( "PlayGameController" );
	}

	void Update () {
	}

	/// <summary>
	/// Sets mCurrentType for the choice that it offers: "1" means fresh cheese only, "2" means
	/// rotten only, and "3" means neither. Once the mouse event has any value, or the player holds
	/// both kinds, the type stays empty and no choice does anything.
	/// </summary>
	public void StartCustomEvent( string _option )
	{
		csPlayGameController mController = mPlayGameController.GetComponent<csPlayGameController>();
		csGameInfoController mGController = mPlayGameController.GetComponent<csGameInfoController>();
		
		string mFreshCount = mGController.ItemCount( "item_1_12_fresh_chease" );
		string mRotCount = mGController.ItemCount( "item_1_12_rot_chease" );
		
		string mMouseState = mGController.GetStringData( "Event_1_4_mouse" );
		Debug.Log ("StartCustomEvent" + mFreshCount + ":" + mRotCount + ":" + mMouseState + ":" );
		
		if( mMouseState != string.Empty )
		{
			//요건 그냥 넘어감 
		}
		else if( int.Parse(mFreshCount) > 0 && int.Parse(mRotCount) == 0 )
		{
			//여기가 바이러스 걸림 
			mCurrentType = "1";
		}
		else if( int.Parse(mFreshCount) == 0 && int.Parse(mRotCount) > 0 )
		{
			//여기서는 바이러스 해결 
			mCurrentType = "2";
			
		}
		else if( int.Parse(mFreshCount) == 0 && int.Parse(mRotCount) == 0 )
		{
			//여기서는 치즈를 선택할 수 있다.
			mCurrentType = "3";			
		}

		MessagePopupClose();
	}

	public void MessagePopupClose()
	{
		csPlayGameController mController = mPlayGameController.GetComponent<csPlayGameController>();
		
		List<string> mSelections = new List<string>();
		
		Debug.Log( "mCurrentType:" + mCurrentType );
		
		// "3" chooses a cheese (0 rot, 1 fresh); "1" and "2" ask whether to swap the one held.
		if( mCurrentType == "3" )
		{
			mSelections.Add( LO.SysString( "item_1_12_rot_chease" ) );
			mSelections.Add( LO.SysString( "item_1_12_fresh_chease" ) );
		}
		else
		{
			mSelections.Add( LO.String( "event_object_item_get" ) );
			mSelections.Add( LO.String( "event_object_nothing_special" ) );
		}

		mController.ShowActionPopup( mSelections, this.gameObject );
	}

	/// <summary>
	/// Option "0" swaps one cheese for the other kind, for example fresh 1/rot 0 becomes fresh
	/// 0/rot 1. The type is cleared afterwards, so a repeated result does nothing.
	/// </summary>
	public void PopupSelectResult( string _selectIndex )
	{
		csGameInfoController mController = mPlayGameController.GetComponent<csGameInfoController>();
		
		if( mCurrentType == "3" )
		{
			if( _selectIndex == "0" )
			{
				mController.AddItemCount( "item_1_12_rot_chease", "1" );
			}
			else if( _selectIndex == "1" )
			{
				mController.AddItemCount( "item_1_12_fresh_chease", "1" );
			}	
		}
		else if( mCurrentType == "2" )
		{
			//바이러스 치즈가 있었다.
			
			if( _selectIndex == "0" )
			{
				mController.SubItemCount( "item_1_12_rot_chease", "1" );
				mController.AddItemCount( "item_1_12_fresh_chease", "1" );
			}
		}
		else if( mCurrentType == "1" )
		{
			if( _selectIndex == "0" )
			{
				mController.SubItemCount( "item_1_12_fresh_chease", "1" );
				mController.AddItemCount( "item_1_12_rot_chease", "1" );
			}	
		}

		mCurrentType = string.Empty;
	}
}
