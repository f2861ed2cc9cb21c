using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on a map's root. Indexes the map's tiles (the csTileInfo objects below the root) by their
/// indices and links each tile's mFriendTiles, in Awake, so before any Start.
/// </summary>
public class csTileController : MonoBehaviour 
{
	private Dictionary<string, GameObject>	mTileContainer = new Dictionary<string, GameObject>();

	void Awake () 
	{
		InitTileIndex();
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// The tile at (_x, _y), or null off the map.
	/// </summary>
	public GameObject GetGameObjectIndex(int _x, int _y)
	{
		// A root given its tiles after this component was added has not indexed them yet.
		if(mTileContainer.Count == 0)
		{
			InitTileIndex();
		}

		GameObject tile = null;

		mTileContainer.TryGetValue(_x + "_" + _y, out tile);

		return tile;
	}

	private void InitTileIndex()
	{
		mTileContainer.Clear();

		AddTiles(transform);

		foreach(GameObject tile in mTileContainer.Values)
		{
			csTileInfo info = tile.GetComponent<csTileInfo>();

			info.mFriendTiles["UP"] = FindTile(info.mTileIndexX, info.mTileIndexY - 1);
			info.mFriendTiles["DOWN"] = FindTile(info.mTileIndexX, info.mTileIndexY + 1);
			info.mFriendTiles["LEFT"] = FindTile(info.mTileIndexX - 1, info.mTileIndexY);
			info.mFriendTiles["RIGHT"] = FindTile(info.mTileIndexX + 1, info.mTileIndexY);
		}
	}

	private void AddTiles(Transform _parent)
	{
		for(int i = 0; i < _parent.childCount; ++i)
		{
			Transform child = _parent.GetChild(i);

			csTileInfo info = child.GetComponent<csTileInfo>();

			if(info != null)
			{
				mTileContainer[info.mTileIndexX + "_" + info.mTileIndexY] = child.gameObject;
			}

			AddTiles(child);
		}
	}

	private GameObject FindTile(int _x, int _y)
	{
		GameObject tile = null;

		mTileContainer.TryGetValue(_x + "_" + _y, out tile);

		return tile;
	}
}
