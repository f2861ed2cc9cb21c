/*
 * Watches a pushable gargoyle each frame. Once its mNextIndex becomes (10, 7) or (11, 7), it saves
 * Event_5_9_gargoyl_Broken and calls the tile map's DoGargoylBroken. mState stops further checks,
 * and in a game loaded with the flag already set the object is hidden at start.
 */
using UnityEngine;

public class csEvent_5_9_gargoyl : MonoBehaviour
{
	public csMoveableObject mMoveableScript;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csEventTileMap_5_9 mTileController;	

	private bool mState;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		string _done = mInfoController.GetStringData( "Event_5_9_gargoyl_Broken" );
		if( _done == "Y" )
		{
			mState = true;
			this.gameObject.SetActive( false );
		}
		else
		{
			mState = false;
		}
	}
	
	void Update ()
	{
		if( mState == true )
		{
			return;
		}

		Vector2 _myIndex = mMoveableScript.mNextIndex;
		bool _isBroken = false;
		if( _myIndex.x == 10.0f && _myIndex.y == 7.0f )
		{
			_isBroken = true;
		}
		if( _myIndex.x == 11.0f && _myIndex.y == 7.0f )
		{
			_isBroken = true;
		}

		if( _isBroken == true )
		{
			// mState is set first so the flag write and DoGargoylBroken happen once.
			mState = true;
			mInfoController.SetStringData( "Event_5_9_gargoyl_Broken", "Y" );
			mTileController.DoGargoylBroken();
		}
	}
}
