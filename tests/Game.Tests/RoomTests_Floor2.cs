/*
 * Plays floor 2's rooms, several of which read the hall flag set by breaking 2_4's gargoyle.
 * Before it, 2_3's short spear kills. After it, 2_3's book falls, the long spear kills, and 2_2's
 * glass breaks as she enters. Rooms open with the items or flags an earlier room would leave.
 * Object states are checked through sprite names and animator triggers.
 */
using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Floor 2's puzzles, played in the start's rooms.</summary>
public partial class RoomTests
{
	/// <summary>
	/// Reads the name of the object's current sprite. The rooms here change state by swapping
	/// sprites.
	/// </summary>
	static string SpriteName(GameObject _object)
	{
		return _object.GetComponent<SpriteRenderer>().sprite.name;
	}

	// ---- 2_1: the doll piece left of the heroine's tile (8,4); the door to 2_8 above (4,4).

	[Fact]
	public void Room2_1_TheDollGivesItsPieceToEmptyHandsAndItsTileOpens()
	{
		Open("TileMap_2_1_generated", 8, 4);
		// The doll piece is on the tile left of her, (7,4).
		GameObject piece = Maps.Tile(Map, 7, 4).GetComponent<csEvent_2_1_doll>().mDollObject;

		Face("Left");
		Examine();
		Assert.Contains("sound_1_38_doll", AudioController.Played);
		CloseMessage("event_script_2_1_type_1");
		// With empty hands, choice 0 takes the piece and hides it. Its tile (7,4) then lets her
		// step onto it.
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_2_1_doll_piece"));
		Assert.False(piece.activeSelf);

		Walk("Left", 1);
		Assert.Equal(new Vector2(7, 4), Tile);
	}

	[Fact]
	public void Room2_1_HoldingAMatchTheDollStaysSilent()
	{
		// Holding a match, the doll neither speaks nor gives its piece.
		Open("TileMap_2_1_generated", 8, 4, _info => _info.AddItemCount("item_1_6_light_out", "1"));
		GameObject piece = Maps.Tile(Map, 7, 4).GetComponent<csEvent_2_1_doll>().mDollObject;

		Face("Left");
		Examine();
		EngineHost.Run(0.5f);
		Assert.False(Play.mPopupMessage.gameObject.activeSelf);
		Assert.True(piece.activeSelf);
	}

	[Fact]
	public void Room2_1_AfterTheDollGameTheDollsStandAndTheDoorTo2_8StaysShut()
	{
		// With the doll game cleared, every doll stands and a message shows as she enters.
		Open("TileMap_2_1_generated", 4, 4, _info => _info.SetStringData("Event_2_8_clear", "Y"));
		Assert.True(Map.GetComponent<csEventTileMap_2_1>().mDollContainer.All(d => d.activeSelf));
		CloseMessage("event_object_when_sound_open");

		// The door to 2_8 above her stays locked. The attempt leaves the map unchanged and sets
		// the all-clear message flag.
		Walk("Up", 1);
		CloseMessage("event_object_lock_door");
		Assert.Equal("TileMap_2_1_generated", Play.mCurrentMapString);
		Assert.Equal("Y", Info.GetStringData("Event_2_1_AllClear_Message"));
	}

	// ---- 2_4: the gargoyle right of the heroine's tile (3,5).

	[Fact]
	public void Room2_4_TheMendedDollBreaksTheGargoyleAndItsPaintingsClearTheHall()
	{
		Open("TileMap_2_4_generated", 3, 5, _info => _info.AddItemCount("item_2_7_doll", "1"));
		Face("Right");
		GameObject gargoyle = Maps.Tile(Map, 4, 5).GetComponent<csEvent_2_4_gargoyle>().mGargoyleObject;

		// The mended doll breaks the gargoyle once the message closes and a step passes. The doll
		// is used up.
		Use("item_2_7_doll");
		CloseMessage("event_script_2_4_type_1");
		EngineHost.Step();
		Assert.Equal("brake", Ani(gargoyle).Triggers.Last());
		Assert.Equal("0", Info.ItemCount("item_2_7_doll"));
		Assert.Contains("sound_2_28_Plaster_mold_down", AudioController.Played);

		Examine();
		CloseMessage("event_script_2_4_type_3");
		// Choice 0 on the broken gargoyle gives the painting sets and sets the hall flag. A third
		// look offers no choice.
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_2_4_painting_sets"));
		Assert.Equal("Y", Info.GetStringData("Event_2_arthall_clear"));

		Examine();
		CloseMessage("event_script_2_4_type_4");
		Assert.False(Play.mPopupSelectAction.gameObject.activeSelf);
	}

	[Fact]
	public void Room2_4_ActingOnTheWholeGargoyleKills()
	{
		Open("TileMap_2_4_generated", 3, 5);
		Face("Right");

		Examine();
		CloseMessage("event_script_2_4_type_2");
		// Choice 0 on the whole gargoyle ends the game, and the broken flag is never set.
		Choose(0);
		CloseMessage("event_script_2_4_type_6");
		EngineHost.Run(1f);
		Assert.True(Play.mGameOverPanel.activeSelf);
		Assert.Equal("", Info.GetStringData("Event_2_arthall_broken"));
	}

	// ---- 2_3: the spear's tiles on column 16 (short (16,4), long (16,5) to (16,7)), the book's
	// tiles on column 20.

	[Fact]
	public void Room2_3_BeforeTheHallIsClearedOnlyTheShortSpearKills()
	{
		Open("TileMap_2_3_generated", 15, 6);
		GameObject spear = Map.GetComponent<csEventTileMap_2_3>().mKillTrick;

		// From (15,6), right to (16,6) and up to (16,5), a long-spear tile. Before the hall is
		// cleared it does nothing.
		Walk("Right", 1);
		Walk("Up", 1);
		Assert.Equal(new Vector2(16, 5), Tile);
		Assert.False(spear.activeSelf);

		// Up to (16,4), the short-spear tile, kills.
		Walk("Up", 1);
		Assert.Equal("short", Ani(spear).Triggers.Last());
		Assert.Contains("sound_2_21_stab", AudioController.Played);
		Assert.True(Play.mGameOverPanel.activeSelf);
	}

	[Fact]
	public void Room2_3_AfterTheHallIsClearedTheBookFallsAndTheLongSpearKills()
	{
		Open("TileMap_2_3_generated", 21, 7, _info => _info.SetStringData("Event_2_arthall_clear", "Y"));
		csEventTileMap_2_3 room = Map.GetComponent<csEventTileMap_2_3>();
		Assert.False(room.mDropBook.activeSelf);

		// From (21,7), one step left onto column 20 drops the book and sets its flag.
		Walk("Left", 1);
		Assert.True(room.mDropBook.activeSelf);
		Assert.Equal("drop", Ani(room.mDropBook).Triggers.Last());
		Assert.Equal("Y", Info.GetStringData("Event_2_3_IsBookDroped"));
		Assert.Contains("sound_2_25_books_falling", AudioController.Played);

		// Left 4 to (16,7), a long-spear tile, kills now that the hall is cleared.
		Walk("Left", 4);
		Assert.Equal("long", Ani(room.mKillTrick).Triggers.Last());
		Assert.True(Play.mGameOverPanel.activeSelf);
	}

	// ---- 2_2: she comes in from 2_1 at (9,16), the paper left of her.

	[Fact]
	public void Room2_2_TheClearedHallBreaksTheGlassAsSheComesIn()
	{
		Open("TileMap_2_2_generated", 9, 16, _info => _info.SetStringData("Event_2_arthall_clear", "Y"));
		csEventTileMap_2_2 room = Map.GetComponent<csEventTileMap_2_2>();
		// The glass breaks on entry alone, so the flag, the sound and both sprites are checked
		// before she moves.
		Assert.Equal("Y", Info.GetStringData("Event_2_2_glass_Brokened"));
		Assert.Contains("sound_1_53_broken_window", AudioController.Played);
		Assert.Equal("images/tile/f2aisle_2_glass_carpet3", SpriteName(room.mGlassesObject2));
		Assert.Equal("images/object/f2aisle_2_stone_3", SpriteName(room.mStoneStatu));

		Face("Left");
		Examine();
		CloseMessage("event_script_2_2_type_2");
	}

	// ---- 2_5: the monkey king (10,6), the monkeys on row 8 (x 6, 8, 12, 14); the third is the one.

	void ChooseMonkey()
	{
		// Faces the monkey below her, waits for the popup, taps through two message pages and
		// takes choice 0.
		Face("Down");
		Examine();
		EngineHost.Run(0.5f);
		Tap("PopupMessage");
		Tap("PopupMessage");
		Choose(0);
	}

	[Fact]
	public void Room2_5_TheRightMonkeyIsKilledThenTheKingGivesThePianoKeyOnce()
	{
		Open("TileMap_2_5_generated", 8, 7);
		// From (8,7) this is the monkey at x 8, the second. Choosing it sets no kill flag, and the
		// king at (10,6) only gives type_3.
		ChooseMonkey();
		Assert.Equal("", Info.GetStringData("Event_2_5_MonkeyKill"));
		Walk("Right", 2);
		Face("Up");
		Examine();
		CloseMessage("event_script_2_5_type_3");

		// At (12,7) she chooses the third monkey, the right one, which sets the kill flag. Back
		// below the king she gets the piano key.
		Walk("Right", 2);
		ChooseMonkey();
		Assert.Equal("Y", Info.GetStringData("Event_2_5_MonkeyKill"));
		Walk("Left", 2);
		Face("Up");
		Examine();
		CloseMessage("event_script_2_5_type_1");
		CloseMessage("event_script_2_5_type_4");
		Assert.Equal("1", Info.ItemCount("item_2_5_piano_key"));

		// A third visit to the king only gives type_2, and the count stays "1".
		Examine();
		CloseMessage("event_script_2_5_type_2");
		Assert.Equal("1", Info.ItemCount("item_2_5_piano_key"));
	}

	// ---- 2_10: the piano above the heroine's tile (10,11); the door to 2_9 (0,8).

	[Fact]
	public void Room2_10_TheKeyOpensTheDoorTo2_9AndTheScoreChangesTheMusic()
	{
		Open("TileMap_2_10_generated", 10, 11, _info =>
		{
			_info.AddItemCount("item_2_5_piano_key", "1");
			_info.AddItemCount("item_2_9_piano_score", "1");
		});
		csEvent_2_10_piano piano = Maps.Tile(Map, 10, 10).GetComponent<csEvent_2_10_piano>();
		Assert.Equal("LOCK", piano.mDoorTile.GetComponent<csItemHaveEvent>().mEventState);
		Face("Up");

		// The key unlocks the door to 2_9 and swaps the piano's sprite. Its door message shows
		// after a second.
		Use("item_2_5_piano_key");
		Assert.Equal("UNLOCK", piano.mDoorTile.GetComponent<csItemHaveEvent>().mEventState);
		Assert.Equal("images/object/f2_concert_piano_2", SpriteName(piano.mPianoObject));
		EngineHost.Run(1f);
		CloseMessage("event_object_when_sound_open");

		// The score sets the piano2 flag and plays the prelude. The piano then gives its type_3
		// message.
		Use("item_2_9_piano_score");
		Assert.Equal("Y", Info.GetStringData("Event_2_10_piano2"));
		Assert.Contains("bgm_e_minor_prelude", AudioController.Played);
		EngineHost.Run(1f);
		CloseMessage("event_object_when_sound_open");
		Examine();
		CloseMessage("event_script_2_10_type_3");
	}

	// ---- 2_7: the element box.

	[Fact]
	public void Room2_7_TheBoxOpensOnceTheFourStonesAreUsed()
	{
		// All four stones are seeded as used, so the box opens as soon as the room loads. It shows
		// element_box3, plays its sound and marks that sound as played.
		Open("TileMap_2_7_generated", 12, 8, _info =>
		{
			foreach (string colour in new[] { "red", "blue", "green", "yellow" })
				_info.SetStringData("item_2_7_element_" + colour + "_stone_Used", "Y");
		});
		Assert.Equal("images/object/element_box3", SpriteName(Map.GetComponent<csEventTileMap_2_7>().mItemBoxTop));
		Assert.Contains("sound_2_44_box_open", AudioController.Played);
		Assert.Equal("Y", Info.GetStringData("Event_Sound_Played_2_7_box"));
	}
}
