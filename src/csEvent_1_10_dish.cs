/*
 * Drives a dish whose flag, Event_1_10_soup_ plus mCandleIndex, goes from empty to Y when the soup
 * item is used and to N when the key is taken. RefreshEventObjectState, called from Start, sets
 * the PlayGameController reference that the popup methods rely on, so they must not run before
 * Start. With the flag at Y, the popup gets this object, and its close offers a choice whose first
 * option grants item_1_10_key.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_10_dish : MonoBehaviour {
	public GameObject mDishObject;

	private Animator mAnimator;

	/// <summary>
	/// Replaced by a name lookup on each refresh, so any inspector value is overwritten at Start.
	/// </summary>
	public GameObject mPlayGameController;

	public string mCandleIndex = "1";

	void Start () {
		mAnimator = mDishObject.GetComponent<Animator>();

		RefreshEventObjectState();
	}	

	public void RefreshEventObjectState()
	{
		mPlayGameController = GameObject.Find( "PlayGameController" );
		
		csGameInfoController mGController = mPlayGameController.GetComponent<csGameInfoController>();
		
		string mSoupState = mGController.GetStringData("Event_1_10_soup_" + mCandleIndex);
		
		// Both Y and N fire eating_full; only an empty flag shows the empty dish.
		if( mSoupState == string.Empty )
		{
			mAnimator.SetTrigger( "eating_empty" );
		}
		else
		{
			mAnimator.SetTrigger( "eating_full" );
		}
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_1_11_soup" )
		{
			GameObject mCurrentController = GameObject.Find( "PlayGameController" );
			
			csGameInfoController mGController = mCurrentController.GetComponent<csGameInfoController>();
			
			string mSoupState = mGController.GetStringData("Event_1_10_soup_" + mCandleIndex);

			Debug.Log ("ItemUseForTileObject:" + _key );

			// Soup is spent only while the flag is empty, so it cannot be served again once it is
			// Y or N.
			if( mSoupState == string.Empty )
			{
				AudioController.Play( "sound_1_61_soup" );
				
				mGController.SubItemCount( _key, "1" );
				
				mGController.SetStringData( "Event_1_10_soup_" + mCandleIndex, "Y" );
				
				RefreshedTileMapState();
			}
			
			RefreshEventObjectState();
		}
	}

	public void RefreshedTileMapState()
	{
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		csPlayGameController mGController = mCurrentController.GetComponent<csPlayGameController>();

		GameObject mCurrentTileMap = mGController.mMapContainer;

		//맵에게 리 프레쉬 하게 한다.
		if( mCurrentTileMap != null )
		{		
			mCurrentTileMap.SendMessage("RefreshedTileMapState");
		}
	}
	
	public void StartCustomEvent( string _option )
	{
		csGameInfoController mController = mPlayGameController.GetComponent<csGameInfoController>();
		csPlayGameController mGController = mPlayGameController.GetComponent<csPlayGameController>();

		string mSoupState = mController.GetStringData("Event_1_10_soup_" + mCandleIndex);

		if( mSoupState == string.Empty )
		{
			mGController.ShowMessagePopup( LO.String("event_object_anybody_scretch"), null, string.Empty );	
			AudioController.Play( "sound_1_59_Scratch_plate" );
		}
		else if( mSoupState == "Y" )
		{
			// Only this branch hands this object to the popup; once the flag is N the key choice
			// is no longer offered.
			mGController.ShowMessagePopup( LO.String("event_object_anybody_thanks"), this.gameObject, string.Empty );	
		}
		else if( mSoupState == "N" )
		{	
			mGController.ShowMessagePopup( LO.String("event_object_anybody_eating"), null, string.Empty );	

			AudioController.Play( "sound_1_62_eat_soup" );
		}		
	}

	public void MessagePopupClose()
	{
		csPlayGameController mGController = mPlayGameController.GetComponent<csPlayGameController>();

		List<string> mSelections = new List<string>();
		mSelections.Add( LO.String("event_object_receive_key") );
		mSelections.Add( LO.String("event_object_nothing_special") );
		mGController.ShowActionPopup( mSelections, this.gameObject );		
	}

	public void PopupSelectResult( string _index )
	{
		// Index 0 is the receive-key option; any other index changes nothing.
		if( _index == "0" )
		{
			csGameInfoController mController = mPlayGameController.GetComponent<csGameInfoController>();
			
			mController.SetStringData( "Event_1_10_soup_" + mCandleIndex, "N" );

			mController.AddItemCount( "item_1_10_key", "1" );
		}		
	}
}
