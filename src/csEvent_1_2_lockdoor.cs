/*
 * A locked door opened with item_1_9_key. If the flag named by mEventKey is empty, using the key
 * spends one, writes Y, asks the map named by mCurrentMapString to refresh and plays the unlock
 * sound. Start and every use of that key then send RefreshEventTileState to this object's
 * components.
 */
using UnityEngine;

public class csEvent_1_2_lockdoor : MonoBehaviour {

	public string mDoorIndex = "1";

	public string mEventKey = "Event_1_2_break";


	void Start () {
		RefreshEventState();
	}

	void Update () {
	
	}  

	public void RefreshEventState()
	{
		// SendMessage reaches components on this same GameObject and, with default options, logs
		// an error if none has the method.
		gameObject.SendMessage( "RefreshEventTileState" );
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_1_9_key" )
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

				AudioController.Play( "sound_1_23_Key_open" );
			}

			RefreshEventState();
		}
	}

	public void RefreshedTileMapState()
	{
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		csPlayGameController mGController = mCurrentController.GetComponent<csPlayGameController>();
		
		GameObject mCurrentTileMap = GameObject.Find( mGController.mCurrentMapString );
		
		//맵에게 리 프레쉬 하게 한다.
		if( mCurrentTileMap != null )
		{		
			mCurrentTileMap.SendMessage("RefreshedTileMapState");
		}
	}
}
