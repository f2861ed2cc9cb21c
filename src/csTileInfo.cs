using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One tile of a map: its indices, whether it can be walked on, whether it holds an event or a
/// pushable block, and its four neighbours (linked by the map's csTileController).
/// </summary>
public class csTileInfo : MonoBehaviour 
{
	public int								mTileIndexX = 0;
	public int								mTileIndexY = 0;

	public bool								mEnableMove = true;
	public bool								mHaveEvent = false;

	public GameObject						mHaveMoveItem = null;

	// Row index y grows downward, so "UP" is y - 1. A missing neighbour is null under its key, so
	// a lookup never throws.
	public Dictionary<string, GameObject>	mFriendTiles = new Dictionary<string, GameObject>()
	{
		{ "UP", null }, { "DOWN", null }, { "LEFT", null }, { "RIGHT", null }
	};

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
