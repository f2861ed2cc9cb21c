/*
 * A locked door opened with item_1_10_key. The first use spends one key, sets Event_1_4_break to Y
 * and asks the current map to refresh. Every use then plays the unlock sounds and sends
 * RefreshEventTileState to this object's components.
 */
using UnityEngine;

public class csEvent_1_4_door : MonoBehaviour {
	
	public string mDoorIndex = "1";
	
	public string mEventKey = "Event_1_4_break";
	
	
	void Start () {
		RefreshEventState();
	}
	
	void Update () {
		
	}  
	
	public void RefreshEventState()
	{
		gameObject.SendMessage( "RefreshEventTileState" );
	}
	
	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_1_10_key" )
		{
			GameObject mCurrentController = GameObject.Find( "PlayGameController" );
			
			csGameInfoController mGController = mCurrentController.GetComponent<csGameInfoController>();
			
			string mData = mGController.GetStringData( mEventKey );
			
			if( mData == string.Empty )
			{
				string mLeftCount = mGController.SubItemCount( _key, "1" );
				Debug.Log( "ItemUserForTileObject:" + mLeftCount );
				
				mGController.SetStringData( mEventKey, "Y" );
				
				RefreshedTileMapState();
			}
			// Unlike the flag write, these sounds play on each use of the key, even when the door
			// is already open.
			AudioController.Play( "sound_1_23_Key_open" );
			AudioController.Play( "sound_0_17_door_lock_open", 100f, 1.2f );
			RefreshEventState();
		}

	}
	
	public void RefreshedTileMapState()
	{
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		csPlayGameController mGController = mCurrentController.GetComponent<csPlayGameController>();
		
		// The map is found by the name in mCurrentMapString; if no object has that name, no
		// refresh happens.
		GameObject mCurrentTileMap = GameObject.Find( mGController.mCurrentMapString );
		
		//맵에게 리 프레쉬 하게 한다.
		if( mCurrentTileMap != null )
		{		
			mCurrentTileMap.SendMessage("RefreshedTileMapState");
		}
	}
}
