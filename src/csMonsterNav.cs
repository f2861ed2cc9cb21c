using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Chaser: walks tile by tile over the csTileInfo.mFriendTiles links from mStartPosition towards
/// the heroine's tile, at mSpeed world units per second (the heroine's own unit). The way is
/// searched again, breadth first, after every mFindPathOffset tiles or when the last way is used
/// up. The heroine is the mPlayerObject of csMonster or csMonsterDirection on this object; until
/// one is set the monster stands still.
/// </summary>
public class csMonsterNav : MonoBehaviour
{
	public csTileController mTileController;
	public GameObject mStartPosition;
	public float mSpeed = 1.0f;
	public int mFindPathOffset = 2;

	public GameObject mCurrentTile;					// the tile it stands on (set on arrival)
	public string mMoveDirection = string.Empty;	// mFriendTiles key of the current step

	private static readonly string[] mDirections = { "UP", "DOWN", "LEFT", "RIGHT" };
	private GameObject mNextTile;
	private List<GameObject> mPath = new List<GameObject>();
	private int mStepCount = 0;

	void Start()
	{
	}

	void Update()
	{
		GameObject player = GetPlayerObject();
		if ( player == null )
			return;

		if ( mCurrentTile == null )
		{
			if ( mStartPosition == null )
				return;
			mCurrentTile = mStartPosition;
		}

		if ( mNextTile != null )
		{
			Vector2 target = mNextTile.transform.position;
			transform.position = Vector2.MoveTowards( transform.position, target, Time.deltaTime * mSpeed );
			if ( transform.position.x != target.x || transform.position.y != target.y )
				return;

			mCurrentTile = mNextTile;
			mNextTile = null;
			mStepCount++;
		}

		// Her goal is the tile she is stepping into (mNextIndex while she moves), so a faster
		// chaser reaches her as she walks.
		csCharacterController character = player.GetComponent<csCharacterController>();
		GameObject playerTile = character.mCurrentPlayerTile;
		if ( mTileController != null )
		{
			Vector2 index = character.mNextIndex != Vector2.zero ? character.mNextIndex : character.mCurrentIndex;
			playerTile = mTileController.GetGameObjectIndex( (int)index.x, (int)index.y );
		}

		if ( playerTile == null || playerTile == mCurrentTile )
			return;

		if ( mPath.Count == 0 || mStepCount >= mFindPathOffset )
		{
			mPath = FindPath( mCurrentTile, playerTile );
			mStepCount = 0;
		}

		if ( mPath.Count == 0 )
			return;

		GameObject next = mPath[0];
		mPath.RemoveAt( 0 );

		// A tile blocked since the search (a pushed block, a broken vase) sends it searching again.
		if ( next != playerTile && IsWalkable( next ) == false )
		{
			mPath.Clear();
			return;
		}

		csTileInfo info = mCurrentTile.GetComponent<csTileInfo>();
		foreach ( string direction in mDirections )
		{
			GameObject friend;
			if ( info.mFriendTiles.TryGetValue( direction, out friend ) && friend == next )
				mMoveDirection = direction;
		}
		mNextTile = next;
	}

	GameObject GetPlayerObject()
	{
		csMonster monster = GetComponent<csMonster>();
		if ( monster != null && monster.mPlayerObject != null )
			return monster.mPlayerObject;

		csMonsterDirection monsterDirection = GetComponent<csMonsterDirection>();
		if ( monsterDirection != null )
			return monsterDirection.mPlayerObject;

		return null;
	}

	bool IsWalkable( GameObject _tile )
	{
		csTileInfo info = _tile.GetComponent<csTileInfo>();
		return info != null && info.mEnableMove == true && info.mHaveMoveItem == null;
	}

	// Breadth-first search over the friend links; the goal tile itself may be blocked (a monster
	// still reaches her on a tile she entered by a scripted move). Empty when there is no way.
	List<GameObject> FindPath( GameObject _from, GameObject _to )
	{
		Dictionary<GameObject, GameObject> cameFrom = new Dictionary<GameObject, GameObject>();
		Queue<GameObject> open = new Queue<GameObject>();
		cameFrom[_from] = null;
		open.Enqueue( _from );

		while ( open.Count > 0 )
		{
			GameObject tile = open.Dequeue();
			if ( tile == _to )
				break;

			csTileInfo info = tile.GetComponent<csTileInfo>();
			foreach ( string direction in mDirections )
			{
				GameObject friend;
				if ( info.mFriendTiles.TryGetValue( direction, out friend ) == false || friend == null )
					continue;
				if ( cameFrom.ContainsKey( friend ) )
					continue;
				if ( friend != _to && IsWalkable( friend ) == false )
					continue;

				cameFrom[friend] = tile;
				open.Enqueue( friend );
			}
		}

		List<GameObject> path = new List<GameObject>();
		if ( cameFrom.ContainsKey( _to ) == false )
			return path;

		for ( GameObject tile = _to; tile != _from; tile = cameFrom[tile] )
			path.Insert( 0, tile );

		return path;
	}
}
