using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The house's maps as the start builds them: each opens in the play scene with its room.</summary>
public class MapTests : PlayWorld
{
	/// <summary>The maps that room scripts of src/ send her to by name (TempMoveMap, CurrentLoadMap),
	/// at the tiles they give.</summary>
	static readonly (string map, int x, int y)[] mScriptDestinations =
	{
		("TileMap_5_10_generated", 11, 10),
		("TileMap_5_13_generated", 12, 13),
		("TileMap_5_15_generated", 4, 6),
		("TileMap_5_16_generated", 13, 23),
		("TileMap_6_1_generated", 6, 5),
		("TileMap_6_2_generated", 11, 4),
		("TileMap_6_3_generated", 2, 22),
		("TileMap_6_5_generated", 2, 4),
		("TileMap_8_1_generated", 10, 8),
		("TileMap_8_4_generated", 23, 8),
		("TileMap_9_1_generated", 11, 17),
		("TileMap_9_2_generated", 13, 15),
	};

	[Fact]
	public void EveryLinkedMapAndEveryMapThatARoomScriptNamesOpensWithoutAFault()
	{
		csMapLinkedController links = new GameObject("Links").AddComponent<csMapLinkedController>();
		links.InitData();
		IEnumerable<(string map, int x, int y)> maps = links.mDataContainer.Values
			.Select(l => (l.mLinkedMapName, (int)l.mLinkedPosition.x, (int)l.mLinkedPosition.y))
			.Concat(mScriptDestinations)
			.GroupBy(m => m.Item1).Select(g => g.First());

		List<string> faults = new List<string>();
		foreach ((string map, int x, int y) in maps)
		{
			int logged = EngineHost.Log.Count;
			Open(map, x, y, null, 3f);
			Assert.Equal(map, Play.mCurrentMapString);
			faults.AddRange(EngineHost.Log.Skip(logged).Where(l => l.StartsWith("Exception")).Select(l => map + ": " + l));
		}
		Assert.Empty(faults);
	}
}
