/*
 * Plays floor 1's chain of items across its maps. 1_6's candles light 1_10, 1_11's soup fed to
 * 1_10's dish gives the key, and after 1_4's cheese kills the mouse that key opens the door behind
 * it. 1_5's cutter opens 1_7's door to 1_9, whose desk gives the key used on 1_2's door in
 * PlayTests. Each test starts at its room and seeds through Open's setup callback the items and
 * flags the earlier steps would leave, so a room can be played alone.
 */
using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Floor 1's puzzles, played through the start's maps.</summary>
public partial class RoomTests
{
	// ---- 1_2: the entrance's picture at (7,3).

	[Fact]
	public void Room1_2_TheEntrancesPictureTurnsBloodyOnceSeen()
	{
		Open("TileMap_1_2_generated", 7, 4);
		GameObject picture = Maps.Tile(Map, 7, 3).GetComponent<csEvent_1_2_entrance>().mEntrance;
		Face("Up");
		Examine();
		CloseMessage("event_object_pic_prayer_girl");
		// Step lets the trigger from the closed message apply before it is checked.
		EngineHost.Step();
		Assert.Equal("ShowBlood", Ani(picture).Triggers.Last());
		Assert.Equal("Y", Info.GetStringData("Event_1_2_entrance_state"));
		Assert.Contains("sound_1_10_Bloody", AudioController.Played);

		Examine();
		CloseMessage("event_object_message_do_dorocy");
		// The second look gives another message. Assert.Single proves the bloody sound played only
		// once.
		Assert.Single(AudioController.Played, "sound_1_10_Bloody");
	}

	// ---- 1_4: the mouse at (8,4), the only way to the door to 1_5 (8,3); the cheese at (12,8).

	GameObject mMouse;

	/// <summary>
	/// Starts on (12,9) facing up at the cheese on (12,8). It caches the mouse from its tile (8,4)
	/// for the asserts.
	/// </summary>
	void Open14(Action<csGameInfoController> _game = null)
	{
		Open("TileMap_1_4_generated", 12, 9, _game);
		Face("Up");
		mMouse = Maps.Tile(Map, 8, 4).GetComponent<csEvent_1_4_mouse>().mMonsterMouse;
	}

	void GoToTheMouse()
	{
		// Left 4 to (8,9), then up 4 to (8,5), the tile below the mouse.
		Walk("Left", 4);
		Walk("Up", 4);
		Assert.Equal(new Vector2(8, 5), Tile);
	}

	[Fact]
	public void Room1_4_TheCheeseGoneRotKillsTheMouseAnd1_10sKeyOpensTheDoorBehindIt()
	{
		Open14(_info => _info.AddItemCount("item_1_10_key", "1"));
		Examine();
		// Choice 1 takes the fresh cheese. Looking again, choice 0 swaps it for the rotten one.
		Choose(1);
		Assert.Equal("1", Info.ItemCount("item_1_12_fresh_chease"));
		Examine();
		Choose(0);
		Assert.Equal("0", Info.ItemCount("item_1_12_fresh_chease"));
		Assert.Equal("1", Info.ItemCount("item_1_12_rot_chease"));

		GoToTheMouse();
		Use("item_1_12_rot_chease");
		// The rotten cheese kills the mouse and is used up. After 1.1 seconds the mouse flag reads
		// "Y" and its tile (8,4) can be walked.
		Assert.Equal("Die", Ani(mMouse).Triggers.Last());
		Assert.Equal("0", Info.ItemCount("item_1_12_rot_chease"));
		EngineHost.Run(1.1f);
		Assert.Equal("Y", Info.GetStringData("Event_1_4_mouse"));
		Walk("Up", 1);
		Assert.Equal(new Vector2(8, 4), Tile);

		// The key opens the door on (8,3). The next step up leads to 1_5.
		Use("item_1_10_key");
		Assert.Contains("sound_1_23_Key_open", AudioController.Played);
		Assert.Equal("0", Info.ItemCount("item_1_10_key"));
		Walk("Up", 1);
		EngineHost.Run(2f);
		Assert.Equal("TileMap_1_5_generated", Play.mCurrentMapString);
	}

	[Fact]
	public void Room1_4_FreshCheeseMakesTheMouseBite()
	{
		Open14(_info => _info.AddItemCount("item_1_12_fresh_chease", "1"));
		GoToTheMouse();
		Use("item_1_12_fresh_chease");
		Assert.Equal("Attack", Ani(mMouse).Triggers.Last());
		EngineHost.Run(1.5f);
		Assert.True(Play.mGameOverPanel.activeSelf);
		// The fresh cheese makes the mouse attack and end the game, and the mouse flag is never
		// set.
		Assert.Equal("", Info.GetStringData("Event_1_4_mouse"));
	}

	[Fact]
	public void Room1_4_TheMouseBitesAtTheFourthTouch()
	{
		Open14();
		GoToTheMouse();
		// Each touch raises the try count. Three touches give "3" with no attack yet, and the
		// fourth bites.
		for (int touch = 1; touch <= 3; touch++)
			Examine();
		Assert.Equal("3", Info.GetStringData("Event_1_4_mouse_try_ask"));
		Assert.DoesNotContain("AttackDefault", Ani(mMouse).Triggers);

		Examine();
		Assert.Equal("AttackDefault", Ani(mMouse).Triggers.Last());
		EngineHost.Run(1.5f);
		Assert.True(Play.mGameOverPanel.activeSelf);
	}

	// ---- 1_5: the box with the cutter at (7,6); back in 1_4, the picture at (12,3).

	[Fact]
	public void Room1_5_TheBoxGivesTheCutterOnceAndThenThePictureOf1_4Bleeds()
	{
		// The mouse flag is seeded as if 1_4 were done.
		Open("TileMap_1_5_generated", 7, 7, _info => _info.SetStringData("Event_1_4_mouse", "Y"));
		Face("Up");
		Examine();
		CloseMessage("event_object_cutter_on_box");
		// Choice 0 takes the cutter. A step later the scream plays and the outside-sound message
		// follows.
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_1_5_depot_cutter"));
		CloseMessage("event_object_cutter_get_cutter");
		EngineHost.Step();
		Assert.Contains("sound_1_96_girl_scream", AudioController.Played);
		CloseMessage("event_object_sound_outside");

		// The box is then empty and only gives its barrel sound.
		Examine();
		CloseMessage("event_object_nothing_in_box");
		Assert.Contains("sound_1_31_barrel", AudioController.Played);

		// Left 3 and down 4 lead back to 1_4. There the picture at (12,3) already shows its blood
		// object.
		Walk("Left", 3);
		Walk("Down", 4);
		EngineHost.Run(2f);
		Assert.Equal("TileMap_1_4_generated", Play.mCurrentMapString);
		Assert.True(Maps.Tile(Map, 12, 3).GetComponent<csEvent_1_4_picture>().mBloodObject.activeSelf);
		Walk("Right", 4);
		Face("Up");
		Examine();
		CloseMessage("event_object_pic_earing_girl_blood");
		Assert.Contains("sound_1_81_blood2", AudioController.Played);
	}

	// ---- 1_6: the fire under the doll at (12,3).

	[Fact]
	public void Room1_6_TheFireGivesTwoCandlesOnceAndTheFireplaceChanges()
	{
		// The skull state is seeded "YES" but reads "NO" once 1_6 is open.
		Open("TileMap_1_6_generated", 12, 4, _info => _info.SetStringData("CurrentSkullState", "YES"));
		Assert.Equal("NO", Info.GetStringData("CurrentSkullState"));
		SpriteRenderer fireplace = Map.GetComponent<csEventTileMap_1_6>().mObjectPicture.GetComponent<SpriteRenderer>();
		Assert.Equal("images/object/n_fireplace_1", fireplace.sprite.name);

		Face("Up");
		Examine();
		CloseMessage("event_object_fire_under_doll");
		// Choice 0 gives two candles in one take.
		Choose(0);
		Assert.Equal("2", Info.ItemCount("item_1_6_light_out"));
		// After 2.1 seconds the fireplace sprite changes from _1 to _2. A second look then shows
		// the old doll instead of the fire.
		EngineHost.Run(2.1f);
		Assert.Equal("images/object/n_fireplace_2", fireplace.sprite.name);
		Assert.Contains("sound_1_10_Bloody", AudioController.Played);

		Examine();
		CloseMessage("event_object_old_doll");
	}

	// ---- 1_10: the candles at (10,6) and (14,6), the dish between them, the dark way to 1_11 at
	// (12,12).

	[Fact]
	public void Room1_10_BothCandlesLitBrightenTheRoomAndOpenTheWayTo1_11()
	{
		// She holds both candles and stands on (10,7) below the first candlestick. The room starts
		// dark.
		Open("TileMap_1_10_generated", 10, 7, _info => _info.AddItemCount("item_1_6_light_out", "2"));
		csEventTileMap_1_10 room = Map.GetComponent<csEventTileMap_1_10>();
		Assert.True(Play.mShadowObject.activeSelf);
		Face("Up");
		Examine();
		CloseMessage("event_object_off_candlestick");

		// One lit candle sets candle_1, but the room stays dark.
		Use("item_1_6_light_out");
		Assert.Equal("Y", Info.GetStringData("Event_1_10_candle_1"));
		Assert.True(Play.mShadowObject.activeSelf);
		Examine();
		CloseMessage("event_object_romantic_candlestick");

		// Right 4 to (14,7), below the second candlestick. Lighting it uses the last candle,
		// removes both shadows and plays the bright sound.
		Walk("Right", 4);
		Face("Up");
		Use("item_1_6_light_out");
		Assert.Equal("0", Info.ItemCount("item_1_6_light_out"));
		Assert.Equal("images/object/diner_candlestick_2_on", Maps.Tile(Map, 14, 6).GetComponent<csEvent_1_10_candle>().mCandleObject2.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Play.mShadowObject.activeSelf);
		Assert.False(room.mShadowTile2.activeSelf);
		Assert.Contains("sound_1_58_bright", AudioController.Played);

		// From (12,7), walking down reaches the way at (12,12) and leads to 1_11.
		Walk("Left", 2);
		Walk("Down", 6);
		EngineHost.Run(2f);
		Assert.Equal("TileMap_1_11_generated", Play.mCurrentMapString);
	}

	// ---- 1_11's soup pot at (14,6), then 1_10's dish at (12,6).

	[Fact]
	public void Room1_11_TheSoupOnce1_10sDishThanksWithTheKey()
	{
		// Both candle flags are seeded, so 1_10 is lit on her return.
		Open("TileMap_1_11_generated", 14, 7, _info =>
		{
			_info.SetStringData("Event_1_10_candle_1", "Y");
			_info.SetStringData("Event_1_10_candle_2", "Y");
		});
		Face("Up");
		Examine();
		CloseMessage("event_object_hot_soup");
		Choose(0);
		EngineHost.Step();
		Assert.Equal("1", Info.ItemCount("item_1_11_soup"));
		// The pot gives its soup only once. The second look reports not enough soup.
		Examine();
		CloseMessage("event_object_not_enough_soup");

		// Right 4 and up 3 lead back to 1_10. Up 5 then puts her below the dish at (12,6).
		Walk("Right", 4);
		Walk("Up", 3);
		EngineHost.Run(2f);
		Assert.Equal("TileMap_1_10_generated", Play.mCurrentMapString);
		Animator dish = Ani(Map.GetComponent<csEventTileMap_1_10>().mSoupAnimator.gameObject);
		Walk("Up", 5);
		Face("Up");
		Examine();
		CloseMessage("event_object_anybody_scretch");
		Assert.Equal("eating_empty", dish.Triggers.Last());

		// The soup turns the dish's trigger from eating_empty to eating_full and is used up.
		Use("item_1_11_soup");
		Assert.Equal("eating_full", dish.Triggers.Last());
		Assert.Equal("0", Info.ItemCount("item_1_11_soup"));
		Examine();
		CloseMessage("event_object_anybody_thanks");
		// Choice 0 after the thanks gives 1_10's key. Afterwards the dish only shows the eating
		// message.
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_1_10_key"));
		Examine();
		CloseMessage("event_object_anybody_eating");
	}

	// ---- 1_7: the door to 1_9 at (5,3); 1_9: the desk at (2,13), the tiles (2,14), (3,14) before
	// the exits.

	[Fact]
	public void Room1_7_1_9_TheCutterOpensTheDoorTo1_9WhoseDeskGivesTheKeyAndWakesTheSkull()
	{
		Open("TileMap_1_7_generated", 5, 4, _info => _info.AddItemCount("item_1_5_depot_cutter", "1"));
		// Walking into the locked door shows the lock message and leaves her below it.
		Walk("Up", 1);
		CloseMessage("event_object_lock_door");

		// The cutter breaks the lock, sets Event_1_7_break and is used up. The next step up leads
		// to 1_9 on (2,14), below the desk.
		Use("item_1_5_depot_cutter");
		Assert.Contains("sound_1_43_cutting", AudioController.Played);
		Assert.Equal("Y", Info.GetStringData("Event_1_7_break"));
		Assert.Equal("0", Info.ItemCount("item_1_5_depot_cutter"));
		Walk("Up", 1);
		EngineHost.Run(2f);
		Assert.Equal("TileMap_1_9_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(2, 14), Tile);

		Examine();
		CloseMessage("event_object_message_under_desk");
		// The two choices give 1_9's key and set the skull state to "YES".
		Choose(0);
		CloseMessage("event_object_find_skull");
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_1_9_key"));
		Assert.Equal("YES", Info.GetStringData("CurrentSkullState"));

		// Stepping onto (3,14) and back wakes the skull. Single proves its shake and drop sound
		// happen once.
		Walk("Right", 1);
		Walk("Left", 1);
		Assert.Equal(1, Shakes());
		Assert.Single(AudioController.Played, "stone_drop_effect");
	}
}
