/*
 * Checks flags, item counts, save slots and tile links through csGameInfoController and
 * csTileController. The slot test also reopens the saved store as a new program would: it copies
 * the file, points the store at the copy and drops the cached csPlayerSecure instance.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Game data, slots and tiles. World's constructor resets the engine and empties the
/// player store (PlayerPrefs.DeleteAll, EngineHost.Reset) before each test.</summary>
public class GameDataTests : World
{
	static csGameInfoController NewInfo(string _name = "MainGameController")
	{
		return new GameObject(_name).AddComponent<csGameInfoController>();
	}

	[Fact]
	public void FlagsAndItemsFollowTheirRules()
	{
		csGameInfoController info = NewInfo();
		Assert.Equal("", info.GetStringData("Event_1_4_mouse"));
		info.SetStringData("Event_1_4_mouse", "Y");
		// A second controller reads the flag the first one set. Flags therefore live in the shared
		// store, not in one component.
		Assert.Equal("Y", NewInfo().GetStringData("Event_1_4_mouse"));

		Assert.Equal("0", info.ItemCount("item_1_9_key"));
		Assert.Equal("2", info.AddItemCount("item_1_9_key", "2"));
		// Taking 3 from 2 stops at "0", and the count then reads "0".
		Assert.Equal("0", info.SubItemCount("item_1_9_key", "3"));
		Assert.Equal("0", info.ItemCount("item_1_9_key"));

		info.AddItemCount("item_1_11_soup", "1");
		Assert.True(info.ItemEnableGetState("item_1_11_soup"));
		// Disabled and then spent, the soup reports disabled, and the item list is empty.
		info.SetItemDiable("item_1_11_soup");
		info.SubItemCount("item_1_11_soup", "1");
		Assert.False(info.ItemEnableGetState("item_1_11_soup"));
		Assert.Empty(info.GetItemList());
	}

	[Fact]
	public void ASlotIsSavedListedAndLoadedBackAndOutlivesTheStore()
	{
		csGameInfoController play = NewInfo("PlayGameController");
		play.NewGameData();
		play.SetStringData("Event_1_1_mirror", "Y");
		play.AddItemCount("item_1_9_key", "1");
		play.SetItemDiable("item_1_9_key");
		// The 2.5 s of play are saved into slot 3 and listed later as TIME "2".
		EngineHost.Run(2.5f);
		play.SaveData("3", "TileMap_2_1_generated", "4", "7");

		// A new game clears the flags and the current player's place.
		play.NewGameData();
		Assert.Equal("", play.GetStringData("Event_1_1_mirror"));
		Assert.Empty(play.GetCurrentPlayerInfo());

		// A new program: a copy of the saved file read by a new store and a new controller.
		string copy = Path.Combine(Path.GetTempPath(), "game-tests.prefs-copy.json");
		File.Copy(Environment.GetEnvironmentVariable("GAME_PREFS_FILE"), copy, true);
		// PlayerPrefs reads this variable on every call and reloads whenever the path changes, so
		// from here on the store reads the copy.
		Environment.SetEnvironmentVariable("GAME_PREFS_FILE", copy);
		// Clearing the static instance makes the next use build a fresh one, rather than reuse
		// data already held in memory.
		csPlayerSecure._instance = null;
		csGameInfoController title = NewInfo();

		var slots = title.GetSavedDataListInfo();
		// Ten slots are listed; slot 0 was never saved and comes back empty.
		Assert.Equal(10, slots.Count);
		Assert.Empty(slots[0]);
		Assert.Equal("TileMap_2_1_generated", slots[3]["NAME"]);
		Assert.Equal("2", slots[3]["TIME"]);

		var place = title.LoadData("3");
		Assert.Equal("TileMap_2_1_generated", place["NAME"]);
		Assert.Equal("4", place["UserCurrentMapPosX"]);
		Assert.Equal("7", place["UserCurrentMapPosY"]);
		// A new PlayGameController reports the place just loaded.
		Assert.Equal(place, NewInfo("PlayGameController").GetCurrentPlayerInfo());
		Assert.Equal("Y", title.GetStringData("Event_1_1_mirror"));
		Assert.Equal("1", title.ItemCount("item_1_9_key"));
		Assert.False(title.ItemEnableGetState("item_1_9_key"));
	}

	[Fact]
	public void TilesAreLinkedBothWaysWithNullAtTheEdgeAndOffTheMap()
	{
		GameObject root = new GameObject("TileMap");
		// A 3 by 3 grid of tiles is parented under root before the controller is added to it.
		for (int y = 0; y < 3; y++)
			for (int x = 0; x < 3; x++)
			{
				csTileInfo tile = new GameObject("tile").AddComponent<csTileInfo>();
				tile.mTileIndexX = x;
				tile.mTileIndexY = y;
				tile.transform.parent = root.transform;
			}
		csTileController map = root.AddComponent<csTileController>();

		GameObject middle = map.GetGameObjectIndex(1, 1);
		GameObject above = map.GetGameObjectIndex(1, 0);
		GameObject left = map.GetGameObjectIndex(0, 1);
		Assert.Equal(above, middle.GetComponent<csTileInfo>().mFriendTiles["UP"]);
		Assert.Equal(middle, above.GetComponent<csTileInfo>().mFriendTiles["DOWN"]);
		Assert.Equal(left, middle.GetComponent<csTileInfo>().mFriendTiles["LEFT"]);
		Assert.Equal(middle, left.GetComponent<csTileInfo>().mFriendTiles["RIGHT"]);
		// Tiles on the edge have null where no neighbour exists. Indices off the grid, such as 3
		// or -1, give null from the lookup.
		Assert.Null(above.GetComponent<csTileInfo>().mFriendTiles["UP"]);
		Assert.Null(left.GetComponent<csTileInfo>().mFriendTiles["LEFT"]);
		Assert.Null(map.GetGameObjectIndex(3, 1));
		Assert.Null(map.GetGameObjectIndex(1, -1));
	}
}
