/*
 * Builds and serves a lookup table of links from a tile on one named map to a destination map and
 * a position on that map. Start calls InitData, which pushes a fixed list of links through
 * SetInfo. SetInfo stores each link under a key made of the map name, an x index and a y index
 * joined by underscores. GetNextMapInfo rebuilds that same key from its arguments and returns the
 * stored link, so both methods must keep the same key format. Lookups only succeed after InitData
 * has filled the table, whether through Start or by a direct call.
 */
using UnityEngine;
using System.Collections.Generic;

public class csMapLinkedController : MonoBehaviour {

	/// <summary>
	/// Maps keys of the form "&lt;map&gt;_&lt;x&gt;_&lt;y&gt;" to their link; it starts empty and
	/// is filled by InitData. The field is public, so other code can read, add or replace entries,
	/// and GetNextMapInfo sees those changes.
	/// </summary>
	public Dictionary<string, csMapLinkedItem> mDataContainer = new Dictionary<string, csMapLinkedItem>() ;

	// Use this for initialization
	void Start () {
		// Fills the table once the component starts. Unity does not fix the order of Start calls
		// across objects, so a component that queries the table in its own Awake, or in a Start
		// that runs first, finds it empty and the lookup throws.
		InitData();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Registers every known link, one SetInfo call per source tile. SetInfo replaces an existing
	/// key instead of failing, so calling InitData again rewrites the same entries and does not
	/// throw. For example, the first call stores the key "TileMap_1_1_generated_0_6" with
	/// destination "TileMap_1_2_generated" at (9, 5).
	/// </summary>
	public void InitData()
	{
		SetInfo("TileMap_1_1_generated_0_6", "TileMap_1_2_generated", 9, 5);
		// Links are one-way, so travel back needs its own entry: this line maps tile (10, 5) on
		// TileMap_1_2 to TileMap_1_1 at (1, 6), the reverse of the line above. Removing one entry
		// of such a pair leaves the other direction in place.
		SetInfo("TileMap_1_2_generated_10_5", "TileMap_1_1_generated", 1, 6);
		SetInfo("TileMap_1_2_generated_0_19", "TileMap_1_3_generated", 10, 6);
		SetInfo("TileMap_1_2_generated_5_3", "TileMap_1_13_generated", 1, 9);
		SetInfo("TileMap_1_3_generated_5_3", "TileMap_1_4_generated", 8, 12);
		// Several source tiles can share one destination; here both (11, 6) and (11, 7) lead to
		// TileMap_1_2 at (1, 19). Each source tile needs its own entry, because a lookup matches
		// exact indices only.
		SetInfo("TileMap_1_3_generated_11_6", "TileMap_1_2_generated", 1, 19);
		SetInfo("TileMap_1_3_generated_11_7", "TileMap_1_2_generated", 1, 19);
		SetInfo("TileMap_1_3_generated_0_6", "TileMap_1_6_generated", 23, 8);
		SetInfo("TileMap_1_3_generated_0_7", "TileMap_1_6_generated", 23, 8);
		SetInfo("TileMap_1_4_generated_8_3", "TileMap_1_5_generated", 4, 10);
		SetInfo("TileMap_1_4_generated_8_13", "TileMap_1_3_generated", 5, 4);
		SetInfo("TileMap_1_5_generated_4_11", "TileMap_1_4_generated", 8, 4);
		SetInfo("TileMap_1_5_generated_5_11", "TileMap_1_4_generated", 8, 4);
		SetInfo("TileMap_1_6_generated_21_3", "TileMap_1_7_generated", 5, 20);
		SetInfo("TileMap_1_6_generated_0_8", "TileMap_1_10_generated", 23, 7);
		SetInfo("TileMap_1_6_generated_24_8", "TileMap_1_3_generated", 1, 7);
		SetInfo("TileMap_1_7_generated_5_21", "TileMap_1_6_generated", 21, 4);
		SetInfo("TileMap_1_7_generated_0_11", "TileMap_1_8_generated", 9, 6);
		SetInfo("TileMap_1_7_generated_5_3", "TileMap_1_9_generated", 2, 14);
		SetInfo("TileMap_1_8_generated_10_6", "TileMap_1_7_generated", 1, 11);
		SetInfo("TileMap_1_9_generated_3_15", "TileMap_1_7_generated", 5, 4);
		SetInfo("TileMap_1_9_generated_2_15", "TileMap_1_7_generated", 5, 4);
		SetInfo("TileMap_1_10_generated_24_7", "TileMap_1_6_generated", 1, 8);
		SetInfo("TileMap_1_10_generated_12_13", "TileMap_1_11_generated", 18, 5);
		SetInfo("TileMap_1_11_generated_18_4", "TileMap_1_10_generated", 12, 12);
		SetInfo("TileMap_1_13_generated_1_10", "TileMap_1_2_generated", 5, 4);
		SetInfo("TileMap_1_13_generated_2_10", "TileMap_1_2_generated", 5, 4);
		// Neighbouring source tiles can also map to neighbouring destinations: (4, 10) and (5, 10)
		// here lead to x 13 and x 14 on TileMap_2_1. The matching reverse entries on TileMap_2_1
		// point back to x 4 and x 5.
		SetInfo("TileMap_1_13_generated_4_10", "TileMap_2_1_generated", 13, 4);
		SetInfo("TileMap_1_13_generated_5_10", "TileMap_2_1_generated", 14, 4);
		SetInfo("TileMap_2_1_generated_13_3", "TileMap_1_13_generated", 4, 9);
		SetInfo("TileMap_2_1_generated_14_3", "TileMap_1_13_generated", 5, 9);
		SetInfo("TileMap_2_1_generated_0_5", "TileMap_2_2_generated", 9, 16);
		SetInfo("TileMap_2_1_generated_4_3", "TileMap_2_8_generated", 4, 23);
		SetInfo("TileMap_2_1_generated_20_3", "TileMap_2_10_generated", 10, 15);
		SetInfo("TileMap_2_1_generated_29_5", "TileMap_2_11_generated", 1, 10);
		SetInfo("TileMap_2_2_generated_9_7", "TileMap_2_3_generated", 1, 4);
		SetInfo("TileMap_2_2_generated_0_4", "TileMap_2_6_generated", 19, 7);
		SetInfo("TileMap_2_2_generated_0_15", "TileMap_2_7_generated", 12, 8);
		SetInfo("TileMap_2_2_generated_10_16", "TileMap_2_1_generated", 1, 5);
		SetInfo("TileMap_2_2_generated_29_5", "TileMap_2_11_generated", 1, 10);
		SetInfo("TileMap_2_3_generated_0_4", "TileMap_2_2_generated", 8, 7);
		SetInfo("TileMap_2_3_generated_26_7", "TileMap_2_4_generated", 1, 5);
		SetInfo("TileMap_2_4_generated_0_5", "TileMap_2_3_generated", 25, 7);
		SetInfo("TileMap_2_5_generated_10_13", "TileMap_2_6_generated", 8, 4);
		SetInfo("TileMap_2_6_generated_20_7", "TileMap_2_2_generated", 1, 4);
		SetInfo("TileMap_2_6_generated_8_3", "TileMap_2_5_generated", 10, 12);
		SetInfo("TileMap_2_7_generated_13_8", "TileMap_2_2_generated", 1, 15);
		SetInfo("TileMap_2_8_generated_4_24", "TileMap_2_1_generated", 4, 4);
		SetInfo("TileMap_2_9_generated_16_8", "TileMap_2_10_generated", 1, 8);
		SetInfo("TileMap_2_10_generated_0_8", "TileMap_2_9_generated", 15, 8);
		SetInfo("TileMap_2_10_generated_10_16", "TileMap_2_1_generated", 20, 4);
		SetInfo("TileMap_2_11_generated_0_10", "TileMap_2_1_generated", 28, 5);
		SetInfo("TileMap_2_11_generated_4_10", "TileMap_3_1_generated", 3, 4);
		SetInfo("TileMap_2_11_generated_5_10", "TileMap_3_1_generated", 4, 4);
		SetInfo("TileMap_3_1_generated_3_3", "TileMap_2_11_generated", 4, 9);
		SetInfo("TileMap_3_1_generated_4_3", "TileMap_2_11_generated", 5, 9);
		SetInfo("TileMap_3_1_generated_0_7", "TileMap_3_5_generated", 14, 7);
		SetInfo("TileMap_3_1_generated_7_5", "TileMap_3_3_generated", 1, 8);
		SetInfo("TileMap_3_1_generated_0_15", "TileMap_3_2_generated", 13, 8);
		SetInfo("TileMap_3_1_generated_7_15", "TileMap_3_6_generated", 1, 4);
		SetInfo("TileMap_3_2_generated_6_3", "TileMap_3_5_generated", 7, 11);
		SetInfo("TileMap_3_2_generated_14_8", "TileMap_3_1_generated", 1, 15);
		SetInfo("TileMap_3_3_generated_0_8", "TileMap_3_1_generated", 6, 5);
		SetInfo("TileMap_3_4_generated_7_3", "TileMap_3_6_generated", 3, 6);
		SetInfo("TileMap_3_5_generated_7_12", "TileMap_3_2_generated", 6, 4);
		SetInfo("TileMap_3_5_generated_15_7", "TileMap_3_1_generated", 1, 7);
		SetInfo("TileMap_3_6_generated_0_4", "TileMap_3_1_generated", 6, 15);
		SetInfo("TileMap_3_6_generated_3_7", "TileMap_3_4_generated", 7, 4);
		SetInfo("TileMap_3_6_generated_10_3", "TileMap_3_7_generated", 4, 11);
		SetInfo("TileMap_3_6_generated_18_3", "TileMap_3_9_generated", 3, 20);
		SetInfo("TileMap_3_6_generated_23_4", "TileMap_3_8_generated", 1, 5);
		SetInfo("TileMap_3_7_generated_4_12", "TileMap_3_6_generated", 10, 4);
		SetInfo("TileMap_3_8_generated_0_5", "TileMap_3_6_generated", 22, 4);
		SetInfo("TileMap_3_9_generated_3_3", "TileMap_3_10_generated", 2, 6);
		SetInfo("TileMap_3_9_generated_3_21", "TileMap_3_6_generated", 18, 4);
		SetInfo("TileMap_3_10_generated_2_7", "TileMap_3_9_generated", 3, 4);
		SetInfo("TileMap_3_10_generated_7_3", "TileMap_3_11_generated", 5, 11);
		SetInfo("TileMap_3_10_generated_14_4", "TileMap_3_12_generated", 2, 9);
		SetInfo("TileMap_3_11_generated_4_12", "TileMap_3_10_generated", 7, 4);
		SetInfo("TileMap_3_11_generated_5_12", "TileMap_3_10_generated", 7, 4);
		SetInfo("TileMap_3_11_generated_6_12", "TileMap_3_10_generated", 7, 4);
		SetInfo("TileMap_3_12_generated_1_9", "TileMap_3_10_generated", 13, 4);
		SetInfo("TileMap_3_12_generated_7_9", "TileMap_3_13_generated", 1, 9);
		SetInfo("TileMap_3_13_generated_0_9", "TileMap_3_12_generated", 6, 9);
		SetInfo("TileMap_3_13_generated_3_4", "TileMap_4_1_generated", 7, 11);
		SetInfo("TileMap_3_13_generated_11_3", "TileMap_4_12_generated", 1, 9);
		SetInfo("TileMap_4_1_generated_7_3", "TileMap_4_4_generated", 6, 13);
		SetInfo("TileMap_4_1_generated_0_7", "TileMap_4_2_generated", 11, 7);
		SetInfo("TileMap_4_1_generated_14_7", "TileMap_4_3_generated", 1, 7);
		SetInfo("TileMap_4_1_generated_7_12", "TileMap_3_13_generated", 3, 5);
		SetInfo("TileMap_4_2_generated_12_7", "TileMap_4_1_generated", 1, 7);
		SetInfo("TileMap_4_3_generated_0_7", "TileMap_4_1_generated", 13, 7);
		SetInfo("TileMap_4_3_generated_5_3", "TileMap_4_7_generated", 4, 10);
		SetInfo("TileMap_4_4_generated_4_3", "TileMap_4_8_generated", 6, 8);
		SetInfo("TileMap_4_4_generated_0_5", "TileMap_4_5_generated", 11, 7);
		SetInfo("TileMap_4_4_generated_11_7", "TileMap_4_6_generated", 1, 7);
		SetInfo("TileMap_4_4_generated_6_14", "TileMap_4_1_generated", 7, 4);
		SetInfo("TileMap_4_5_generated_12_7", "TileMap_4_4_generated", 1, 5);
		SetInfo("TileMap_4_6_generated_0_7", "TileMap_4_4_generated", 10, 7);
		SetInfo("TileMap_4_7_generated_4_11", "TileMap_4_3_generated", 5, 4);
		SetInfo("TileMap_4_8_generated_3_4", "TileMap_4_10_generated", 6, 11);
		SetInfo("TileMap_4_8_generated_9_4", "TileMap_4_11_generated", 5, 11);
		SetInfo("TileMap_4_8_generated_13_6", "TileMap_4_9_generated", 1, 5);
		SetInfo("TileMap_4_8_generated_6_9", "TileMap_4_4_generated", 4, 4);
		SetInfo("TileMap_4_9_generated_0_5", "TileMap_4_8_generated", 12, 6);
		SetInfo("TileMap_4_10_generated_6_12", "TileMap_4_8_generated", 3, 5);
		SetInfo("TileMap_4_11_generated_5_12", "TileMap_4_8_generated", 9, 5);
		SetInfo("TileMap_4_12_generated_1_10", "TileMap_3_13_generated", 11, 4);
		SetInfo("TileMap_4_12_generated_2_10", "TileMap_3_13_generated", 11, 4);
		SetInfo("TileMap_4_12_generated_4_10", "TileMap_5_1_generated", 12, 4);
		SetInfo("TileMap_4_12_generated_5_10", "TileMap_5_1_generated", 12, 4);
		SetInfo("TileMap_5_1_generated_0_4", "TileMap_5_4_generated", 8, 7);
		SetInfo("TileMap_5_1_generated_0_5", "TileMap_5_4_generated", 8, 7);
		SetInfo("TileMap_5_1_generated_12_3", "TileMap_4_12_generated", 5, 9);
		SetInfo("TileMap_5_1_generated_24_4", "TileMap_5_2_generated", 1, 6);
		SetInfo("TileMap_5_1_generated_24_5", "TileMap_5_2_generated", 1, 7);
		// These two tiles on TileMap_5_1 lead to TileMap_5_5 at (1, 1) and (2, 1), and the entries
		// from TileMap_5_5 at y 0 point back to y 6. The two directions do not land on the source
		// tiles themselves.
		SetInfo("TileMap_5_1_generated_11_7", "TileMap_5_5_generated", 1, 1);
		SetInfo("TileMap_5_1_generated_12_7", "TileMap_5_5_generated", 2, 1);
		SetInfo("TileMap_5_2_generated_0_6", "TileMap_5_1_generated", 23, 4);
		SetInfo("TileMap_5_2_generated_0_7", "TileMap_5_1_generated", 23, 5);
		SetInfo("TileMap_5_2_generated_1_13", "TileMap_5_6_generated", 13, 1);
		SetInfo("TileMap_5_2_generated_0_21", "TileMap_5_3_generated", 23, 4);
		SetInfo("TileMap_5_2_generated_0_22", "TileMap_5_3_generated", 23, 5);
		SetInfo("TileMap_5_3_generated_24_4", "TileMap_5_2_generated", 1, 21);
		SetInfo("TileMap_5_3_generated_24_5", "TileMap_5_2_generated", 1, 22);
		SetInfo("TileMap_5_3_generated_12_3", "TileMap_5_7_generated", 2, 13);
		SetInfo("TileMap_5_3_generated_0_4", "TileMap_5_4_generated", 8, 22);
		SetInfo("TileMap_5_3_generated_0_5", "TileMap_5_4_generated", 8, 22);
		SetInfo("TileMap_5_4_generated_9_7", "TileMap_5_1_generated", 1, 4);
		SetInfo("TileMap_5_4_generated_8_15", "TileMap_5_8_generated", 1, 1);
		SetInfo("TileMap_5_4_generated_9_22", "TileMap_5_3_generated", 1, 4);
		SetInfo("TileMap_5_5_generated_1_0", "TileMap_5_1_generated", 11, 6);
		SetInfo("TileMap_5_5_generated_2_0", "TileMap_5_1_generated", 12, 6);
		SetInfo("TileMap_5_5_generated_1_14", "TileMap_5_13_generated", 10, 4);
		SetInfo("TileMap_5_5_generated_2_14", "TileMap_5_13_generated", 11, 4);
		SetInfo("TileMap_5_6_generated_0_1", "TileMap_5_13_generated", 19, 10);
		SetInfo("TileMap_5_6_generated_0_2", "TileMap_5_13_generated", 19, 11);
		SetInfo("TileMap_5_6_generated_14_1", "TileMap_5_2_generated", 2, 13);
		SetInfo("TileMap_5_6_generated_14_2", "TileMap_5_2_generated", 2, 13);
		SetInfo("TileMap_5_7_generated_1_0", "TileMap_5_13_generated", 10, 18);
		SetInfo("TileMap_5_7_generated_2_0", "TileMap_5_13_generated", 11, 18);
		SetInfo("TileMap_5_7_generated_1_14", "TileMap_5_3_generated", 12, 4);
		SetInfo("TileMap_5_7_generated_2_14", "TileMap_5_3_generated", 12, 4);
		SetInfo("TileMap_5_8_generated_0_1", "TileMap_5_4_generated", 7, 15);
		SetInfo("TileMap_5_8_generated_0_2", "TileMap_5_4_generated", 7, 15);
		SetInfo("TileMap_5_8_generated_14_1", "TileMap_5_13_generated", 1, 10);
		SetInfo("TileMap_5_8_generated_14_2", "TileMap_5_13_generated", 1, 11);
		SetInfo("TileMap_5_9_generated_1_15", "TileMap_5_13_generated", 17, 4);
		SetInfo("TileMap_5_10_generated_12_10", "TileMap_5_13_generated", 1, 5);
		SetInfo("TileMap_5_11_generated_10_3", "TileMap_5_13_generated", 4, 18);
		SetInfo("TileMap_5_12_generated_0_7", "TileMap_5_13_generated", 19, 16);
		SetInfo("TileMap_5_13_generated_0_5", "TileMap_5_10_generated", 11, 10);
		SetInfo("TileMap_5_13_generated_10_3", "TileMap_5_5_generated", 1, 13);
		SetInfo("TileMap_5_13_generated_11_3", "TileMap_5_5_generated", 2, 13);
		SetInfo("TileMap_5_13_generated_17_3", "TileMap_5_9_generated", 1, 14);
		SetInfo("TileMap_5_13_generated_0_10", "TileMap_5_8_generated", 13, 1);
		SetInfo("TileMap_5_13_generated_0_11", "TileMap_5_8_generated", 13, 2);
		SetInfo("TileMap_5_13_generated_20_10", "TileMap_5_6_generated", 1, 1);
		SetInfo("TileMap_5_13_generated_20_11", "TileMap_5_6_generated", 1, 2);
		SetInfo("TileMap_5_13_generated_4_19", "TileMap_5_11_generated", 10, 4);
		SetInfo("TileMap_5_13_generated_10_19", "TileMap_5_7_generated", 1, 1);
		SetInfo("TileMap_5_13_generated_11_19", "TileMap_5_7_generated", 2, 1);
		SetInfo("TileMap_5_13_generated_20_16", "TileMap_5_12_generated", 1, 7);
		SetInfo("TileMap_5_13_generated_11_13", "TileMap_5_14_generated", 6, 13);
		SetInfo("TileMap_5_13_generated_10_13", "TileMap_5_14_generated", 6, 13);
		SetInfo("TileMap_5_14_generated_6_14", "TileMap_5_13_generated", 11, 14);
		SetInfo("TileMap_5_14_generated_6_3", "TileMap_5_15_generated", 5, 8);
		SetInfo("TileMap_5_15_generated_1_6", "TileMap_6_1_generated", 6, 5);
		SetInfo("TileMap_6_1_generated_0_6", "TileMap_6_2_generated", 17, 4);
		SetInfo("TileMap_6_2_generated_18_4", "TileMap_6_1_generated", 1, 6);
		SetInfo("TileMap_6_2_generated_11_3", "TileMap_6_3_generated", 2, 22);
		SetInfo("TileMap_6_2_generated_5_3", "TileMap_6_6_generated", 4, 9);
		SetInfo("TileMap_6_3_generated_2_23", "TileMap_6_2_generated", 11, 4);
		SetInfo("TileMap_6_3_generated_5_5", "TileMap_6_4_generated", 1, 4);
		SetInfo("TileMap_6_4_generated_0_4", "TileMap_6_3_generated", 4, 5);
		SetInfo("TileMap_6_4_generated_7_7", "TileMap_6_5_generated", 2, 4);
		SetInfo("TileMap_6_4_generated_21_3", "TileMap_6_7_generated", 4, 9);
		SetInfo("TileMap_6_5_generated_2_3", "TileMap_6_4_generated", 7, 6);
		SetInfo("TileMap_6_6_generated_4_10", "TileMap_6_2_generated", 5, 4);
		SetInfo("TileMap_6_6_generated_5_10", "TileMap_6_2_generated", 5, 4);
		SetInfo("TileMap_6_6_generated_1_10", "TileMap_7_1_generated", 4, 4);
		SetInfo("TileMap_6_6_generated_2_10", "TileMap_7_1_generated", 4, 4);
		SetInfo("TileMap_6_7_generated_4_10", "TileMap_6_4_generated", 21, 4);
		SetInfo("TileMap_6_7_generated_5_10", "TileMap_6_4_generated", 21, 4);
		SetInfo("TileMap_6_7_generated_1_10", "TileMap_8_1_generated", 4, 4);
		SetInfo("TileMap_6_7_generated_2_10", "TileMap_8_1_generated", 4, 4);
		SetInfo("TileMap_7_1_generated_0_6", "TileMap_7_2_generated", 9, 5);
		SetInfo("TileMap_7_2_generated_10_5", "TileMap_7_1_generated", 1, 6);
		SetInfo("TileMap_7_2_generated_0_19", "TileMap_7_3_generated", 10, 6);
		SetInfo("TileMap_7_3_generated_11_6", "TileMap_7_2_generated", 1, 19);
		SetInfo("TileMap_7_3_generated_11_7", "TileMap_7_2_generated", 1, 19);
		SetInfo("TileMap_7_3_generated_0_6", "TileMap_7_4_generated", 23, 8);
		SetInfo("TileMap_7_3_generated_0_7", "TileMap_7_4_generated", 23, 8);
		SetInfo("TileMap_7_4_generated_24_8", "TileMap_7_3_generated", 1, 6);
		
		// Three adjacent tiles in row 11 of TileMap_7_3 all point to "TileMapReadyEnding" at (1,
		// 1). No entry in this table has "TileMapReadyEnding" as its source, so a lookup from that
		// map throws.
		SetInfo("TileMap_7_3_generated_4_11", "TileMapReadyEnding", 1, 1);
		SetInfo("TileMap_7_3_generated_5_11", "TileMapReadyEnding", 1, 1);
		SetInfo("TileMap_7_3_generated_6_11", "TileMapReadyEnding", 1, 1);
		SetInfo("TileMap_8_1_generated_0_6", "TileMap_8_2_generated", 9, 5);
		SetInfo("TileMap_8_2_generated_10_5", "TileMap_8_1_generated", 1, 6);
		SetInfo("TileMap_8_2_generated_0_19", "TileMap_8_3_generated", 10, 6);
		SetInfo("TileMap_8_3_generated_11_6", "TileMap_8_2_generated", 1, 19);
		SetInfo("TileMap_8_3_generated_11_7", "TileMap_8_2_generated", 1, 19);
		// TileMap_8_3 has the same three row-11 links to "TileMapReadyEnding" as TileMap_7_3.
		// Either branch reaches the same destination.
		SetInfo("TileMap_8_3_generated_4_11", "TileMapReadyEnding", 1, 1);
		SetInfo("TileMap_8_3_generated_5_11", "TileMapReadyEnding", 1, 1);
		SetInfo("TileMap_8_3_generated_6_11", "TileMapReadyEnding", 1, 1);
	}

	/// <summary>
	/// Stores one link. A new csMapLinkedItem is created on every call, so entries never share an
	/// item object. If the key already exists, the last call wins and the earlier link is lost.
	/// </summary>
	public void SetInfo(string _currentMap, string _nextMap, int _x, int _y)
	{
		csMapLinkedItem tempItem = new csMapLinkedItem();
		tempItem.mLinkedMapName = _nextMap;
		// The int indices become float components of the Vector2, so (9, 5) is stored as (9.0,
		// 5.0).
		tempItem.mLinkedPosition = new Vector2(_x, _y);

		// Dictionary.Add throws ArgumentException on a duplicate key, so existing keys are
		// overwritten through the indexer instead. The result matches a plain indexer assignment
		// in both branches.
		if(mDataContainer.ContainsKey(_currentMap))
		{
			mDataContainer[_currentMap] = tempItem;
		}
		else
		{
			mDataContainer.Add(_currentMap, tempItem);
		}
	}

	/// <summary>
	/// Builds the key by string concatenation and indexes the table directly. For example,
	/// ("TileMap_1_1_generated", 0, 6) gives "TileMap_1_1_generated_0_6", which returns the link to
	/// TileMap_1_2_generated at (9, 5). A tile with no entry throws KeyNotFoundException rather
	/// than returning null, so callers must only ask for tiles known to be links. C# concatenation
	/// treats a null map name as empty, which gives a key like "_0_6". Negative indices keep their
	/// minus sign in the key.
	/// </summary>
	public csMapLinkedItem GetNextMapInfo(string _map, int _indexX, int _indexY)
	{
		// The returned object is the stored instance, not a copy, so a caller that changes its
		// fields changes the table for every later lookup.
		return mDataContainer[_map + "_" + _indexX + "_" + _indexY];
	}


}

/// <summary>
/// Plain data holder for one link: the name of the destination map and a position on it. It is a
/// class, so references to one item share its fields.
/// </summary>
public class csMapLinkedItem
{
	public string mLinkedMapName;
	/// <summary>
	/// The position starts at zero but SetInfo sets it on every item it creates. Only items built
	/// elsewhere keep the default.
	/// </summary>
	public Vector2 mLinkedPosition = Vector2.zero;	
}
