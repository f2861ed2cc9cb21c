/*
 * Drives rooms of floors 3 and 4 and the hidden ending through the shared RoomTests helpers. Each
 * test opens a map at a given tile, and can seed the game info through a callback before the room
 * loads. It then walks, faces, examines, closes messages by key, picks options, uses items and
 * runs engine time. The room's effect is checked through string flags and item counts in Info,
 * animator triggers, the sounds AudioController has played and the current map name. Flag values
 * such as "Y", "N", "NN" and empty are compared as the rooms write them.
 */
using System.Collections.Generic;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>The puzzles of floors 3 and 4 and the hidden ending, played in the start's rooms.</summary>
public partial class RoomTests
{
	// ---- 3_2: she comes in from 3_1 at (13,8); the shadow shows on x 11 and hides on row 5.

	[Fact]
	public void Room3_2_TheShadowShowsOnceThenHidesByTheDoorTo3_5()
	{
		// No seeding callback is passed, so the shadow's animator starts on its "default" trigger.
		Open("TileMap_3_2_generated", 13, 8);
		GameObject shadow = Map.GetComponent<csEventTileMap_3_2>().mShadowObject;
		Assert.Equal("default", Ani(shadow).Triggers.Last());

		// Two steps left from x 13 put her on x 11. That fires "show" once and sets the Showed
		// flag to "Y".
		Walk("Left", 2);
		Assert.Equal("show", Ani(shadow).Triggers.Last());
		Assert.Equal("Y", Info.GetStringData("Event_3_2_shadow_Showed"));

		// Four left from x 11 and three up from row 8 reach (7,5) on row 5. There the shadow gets
		// "hide" and its flag turns back to "N".
		Walk("Left", 4);
		Walk("Up", 3);
		Assert.Equal(new Vector2(7, 5), Tile);
		Assert.Equal("hide", Ani(shadow).Triggers.Last());
		Assert.Equal("N", Info.GetStringData("Event_3_2_shadow_Showed"));

		// She goes back to (11,8). The shadow stays hidden, and the shared sound has played only
		// twice, once for the show and once for the hide, so x 11 does not show it a second time.
		Walk("Down", 3);
		Walk("Right", 4);
		Assert.Equal(new Vector2(11, 8), Tile);
		Assert.Equal("hide", Ani(shadow).Triggers.Last());
		Assert.Equal(2, AudioController.Played.Count(s => s == "sound_3_16_shadow_in_shadow_out"));
	}

	// ---- 3_4: the dresser left of the heroine's tile (5,4).

	[Fact]
	public void Room3_4_TheDresserGivesOneEmptyBottle()
	{
		// The dresser is the tile left of (5,4). Choose(0) at the type_3 prompt takes the one
		// bottle.
		Open("TileMap_3_4_generated", 5, 4);
		Face("Left");
		Examine();
		CloseMessage("event_script_3_4_type_3");
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_3_4_empties"));

		// A second look plays the drawer sound and the type_4 message with no choice popup, so the
		// count stays at 1.
		Examine();
		Assert.Contains("sound_1_33_Chest_of_drawers", AudioController.Played);
		CloseMessage("event_script_3_4_type_4");
		Assert.False(Play.mPopupSelectAction.gameObject.activeSelf);
		Assert.Equal("1", Info.ItemCount("item_3_4_empties"));
	}

	// ---- 3_7: the queen bee's hole above the heroine's tile (4,9).

	[Fact]
	public void Room3_7_HoneyInTheQueensHoleChangesWhatItTells()
	{
		// The callback gives her one honey bottle before 3_7 loads, so Use has something to spend.
		Open("TileMap_3_7_generated", 4, 9, _info => _info.AddItemCount("item_3_5_honey_bottle", "1"));
		Face("Up");
		Examine();
		CloseMessage("event_script_3_7_type_10");

		// Using the bottle at the hole spends it and sets the Honny_Used flag, which replaces the
		// type_10 message.
		Use("item_3_5_honey_bottle");
		Assert.Equal("Y", Info.GetStringData("Event_3_7_Honny_Used"));
		Assert.Equal("0", Info.ItemCount("item_3_5_honey_bottle"));
		CloseMessage("event_script_3_7_type_14");

		// After the honey, looking at the hole shows three messages, type_11 to type_13, in this
		// order.
		Examine();
		CloseMessage("event_script_3_7_type_11");
		CloseMessage("event_script_3_7_type_12");
		CloseMessage("event_script_3_7_type_13");
	}

	// ---- 3_8: the cane right of the heroine's tile (4,5).

	[Fact]
	public void Room3_8_TheCaneIsPulledOnlyWhenChosen()
	{
		Open("TileMap_3_8_generated", 4, 5);
		Face("Right");
		Examine();
		CloseMessage("event_script_3_8_type_6");
		// Choose(1) declines, and the cane flag stays empty. Only the second look with Choose(0)
		// sets it to "Y" and plays the stem sound.
		Choose(1);
		Assert.Equal(string.Empty, Info.GetStringData("Event_3_8_cane_pull"));

		Examine();
		CloseMessage("event_script_3_8_type_6");
		Choose(0);
		Assert.Equal("Y", Info.GetStringData("Event_3_8_cane_pull"));
		Assert.Contains("sound_3_67_plant_stem", AudioController.Played);
	}

	// ---- 3_10: she comes in from 3_9 at (2,6); the plant monster grows at (1,4).

	[Fact]
	public void Room3_10_TheDangerFlagBringsThePlantMonsterThatCatchesHer()
	{
		// The flag is seeded as "Y". Loading the room rewrites it to "NN", places the plant
		// monster with its start tile at (1,4) and plays BGM_monster.
		Open("TileMap_3_10_generated", 2, 6, _info => _info.SetStringData("Event_3_10_DangerState", "Y"));
		csEventTileMap_3_10 room = Map.GetComponent<csEventTileMap_3_10>();
		Assert.Equal("NN", Info.GetStringData("Event_3_10_DangerState"));
		Assert.Equal("Monster_plants_Base", room.mMonster.name);
		Assert.Same(Maps.Tile(Map, 1, 4), room.mMonster.GetComponent<csMonsterNav>().mStartPosition);
		Assert.Contains("BGM_monster", AudioController.Played);

		// Four seconds of engine time are enough for the monster to reach her at (2,6), since she
		// does not move.
		EngineHost.Run(4f);
		Assert.True(Play.mGameOverPanel.activeSelf);
	}

	// ---- 4_7: the diary above the heroine's tile (4,9).

	void ReadDiary(int _pages)
	{
		// Opens the diary above her, accepts with Choose(0) and closes pages type_3 to
		// type_(2+_pages). For example, 7 closes type_3 to type_9 and 6 closes type_3 to type_8.
		// Then it runs half a second.
		Examine();
		CloseMessage("event_script_4_7_type_2");
		Choose(0);
		for (int page = 3; page < 3 + _pages; page++)
			CloseMessage("event_script_4_7_type_" + page);
		EngineHost.Run(0.5f);
	}

	/// <summary>
	/// The first reading has seven pages plus type_10, which gives the key, ends the 4_5 danger
	/// mode and plays the after-BGM. A second reading has six pages, no further message and no
	/// second key.
	/// </summary>
	[Fact]
	public void Room4_7_TheDiaryGivesTheSafeRoomKeyOnce()
	{
		Open("TileMap_4_7_generated", 4, 9);
		Face("Up");
		ReadDiary(7);
		CloseMessage("event_script_4_7_type_10");
		Assert.Equal("1", Info.ItemCount("item_4_6_safe_room_key"));
		Assert.Equal("N", Info.GetStringData("Event_4_5_DangerMode"));
		Assert.Equal("Y", Info.GetStringData("Event_4_7_StateChangeBroken"));
		Assert.Contains("BGM_floor_4_after", AudioController.Played);

		ReadDiary(6);
		Assert.False(Play.mPopupMessage.gameObject.activeSelf);
		Assert.Equal("1", Info.ItemCount("item_4_6_safe_room_key"));
	}

	// ---- 4_8: the mirror above (6,5); the mirror door to 4_10 above (3,5).

	[Fact]
	public void Room4_8_TheHammerBreaksTheMirrorThenSpendsItselfOnTheMirrorDoor()
	{
		// The hammer is seeded. The mirror tile is (6,4), above her start, and the mirror door is
		// (3,4), above (3,5).
		Open("TileMap_4_8_generated", 6, 5, _info => _info.AddItemCount("item_4_9_hammer", "1"));
		csEvent_4_8_mirror mirror = Maps.Tile(Map, 6, 4).GetComponent<csEvent_4_8_mirror>();
		csEvent_4_8_mirrordoor door = Maps.Tile(Map, 3, 4).GetComponent<csEvent_4_8_mirrordoor>();
		Face("Up");
		Examine();
		CloseMessage("event_script_4_8_type_1");
		// The first use hides the whole mirror and shows its broken pieces, but the hammer count
		// stays at 1.
		Use("item_4_9_hammer");
		Assert.False(mirror.mMirrorObject.activeSelf);
		Assert.True(mirror.mMirrorBrokenObject1.activeSelf);
		Assert.Equal("1", Info.ItemCount("item_4_9_hammer"));
		Examine();
		CloseMessage("event_script_4_8_type_2");

		// Three steps left from x 6 reach (3,5). PadUp against the door only plays the locked
		// sound and its message, and she stays on (3,5).
		Walk("Left", 3);
		Tap("PadUp");
		Assert.Contains("sound_0_19_door_lock_already", AudioController.Played);
		CloseMessage("event_script_4_8_type_3");
		Assert.Equal(new Vector2(3, 5), Tile);

		// The second use plays the crash a second time, spends the hammer and shows the door's
		// mirror piece. PadUp then takes her to 4_10 within two seconds.
		Use("item_4_9_hammer");
		Assert.Equal(2, AudioController.Played.Count(s => s == "sound_4_78_mirror_crash"));
		Assert.Equal("0", Info.ItemCount("item_4_9_hammer"));
		Assert.True(door.mMirrorPiece.activeSelf);
		Tap("PadUp");
		EngineHost.Run(2f);
		Assert.Equal("TileMap_4_10_generated", Play.mCurrentMapString);
	}

	// ---- The hidden ending: 8_1 entered by its door marks the game; 8_2's way down to 8_3.

	[Fact]
	public void HiddenEnding_8_1EnteredByItsDoorLeadsTheEndingOn9_2To9_1AndTheTitle()
	{
		// Entering 8_1 at (1,6) sets the hidden-ending flag on load.
		Open("TileMap_8_1_generated", 1, 6);
		Assert.Equal("Y", Info.GetStringData("Event_Current_Ending_Hidden"));
		Walk("Left", 1);
		Assert.Equal("TileMap_8_2_generated", Play.mCurrentMapString);
		// These steps cross 8_2 into 8_3, ending on (6,10) after four down and four left.
		Walk("Down", 7);
		Walk("Down", 7);
		Walk("Left", 4);
		Walk("Left", 5);
		Assert.Equal("TileMap_8_3_generated", Play.mCurrentMapString);
		Walk("Down", 4);
		Walk("Left", 4);
		Assert.Equal(new Vector2(6, 10), Tile);

		// The loop runs at most 500 half-second steps, about 250 s, while the play scene lasts. It
		// records each map the first time it is current and taps any message away. On 9_1 it notes
		// whether the heroine was hidden while the camera followed an object named "Tracking".
		List<string> maps = new List<string>();
		bool trackedHidden = false;
		for (int i = 0; i < 500 && EngineHost.CurrentScene == PlayScene.Name; i++)
		{
			if (!maps.Contains(Play.mCurrentMapString))
				maps.Add(Play.mCurrentMapString);
			EngineHost.Run(0.5f);
			if (EngineHost.CurrentScene == PlayScene.Name && Play.mCurrentMapString == "TileMap_9_1_generated")
				trackedHidden |= !Heroine.gameObject.activeSelf && Play.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject.name == "Tracking";
			Ui.Tap("PopupMessage");
		}
		// One more half second lets the scene change settle before the title scene is checked.
		EngineHost.Run(0.5f);
		// The list starts with 8_3, where the recording begins, so 8_1 is listed as visited again
		// after it.
		Assert.Equal(new[] { "TileMap_8_3_generated", "TileMap_8_1_generated", "TileMap_8_4_generated", "TileMap_9_2_generated", "TileMap_9_1_generated" }, maps);
		Assert.True(trackedHidden);
		Assert.Equal(TitleScene.Name, EngineHost.CurrentScene);
		// The done flag is read from csPlayerSecure, not from Info.
		Assert.Equal("Y", csPlayerSecure.GetInstance().GetString("Event_Ending_Type_Done_Hidden"));
		Assert.NotNull(GameObject.Find("EndingLabel"));
	}
}
