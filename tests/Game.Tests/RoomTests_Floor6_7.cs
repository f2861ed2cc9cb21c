/*
 * Plays floors 6 and 7, where the chaser, the devil's key and the endings are reached. Flags and
 * Got build seeding callbacks for Open from name and value pairs and a held item. Chaser and
 * ChaserTile find the active chaser object and its tile, and WaitForMap steps until a given map
 * has control back. Danger flags such as Event_Floor_6_DangerMode and Event_7_MonsterDangerMode
 * are seeded or read to decide whether a chaser appears and how fast it runs.
 */
using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Floors 6 and 7 through the start's maps.</summary>
public partial class RoomTests
{
	/// <summary>
	/// The key is shared by 6_2, 6_4 and 6_5's tests.
	/// </summary>
	const string Key6 = "item_6_5_first_floor_key";

	/// <summary>
	/// Reads _flags as name and value pairs, for example Flags("A","Y","B","N") sets A to "Y" and B
	/// to "N". An odd count would index past the end for the last name.
	/// </summary>
	static Action<csGameInfoController> Flags(params string[] _flags)
	{
		return _info =>
		{
			for (int i = 0; i < _flags.Length; i += 2)
				_info.SetStringData(_flags[i], _flags[i + 1]);
		};
	}

	/// <summary>
	/// Sets the flags first, then gives one of _item and calls SetItemDiable on it.
	/// </summary>
	static Action<csGameInfoController> Got(string _item, params string[] _flags)
	{
		return _info =>
		{
			Flags(_flags)(_info);
			_info.AddItemCount(_item, "1");
			_info.SetItemDiable(_item);
		};
	}

	/// <summary>
	/// Returns the single active object named MonsterGakgiBase, or null when none is active.
	/// SingleOrDefault throws if two are active at once.
	/// </summary>
	GameObject Chaser()
	{
		return EngineHost.Objects.SingleOrDefault(o => o.name == "MonsterGakgiBase" && o.activeInHierarchy);
	}

	Vector2 ChaserTile()
	{
		// Reads the chaser's current tile through its nav component. There must be an active
		// chaser.
		csTileInfo tile = Chaser().GetComponent<csMonsterNav>().mCurrentTile.GetComponent<csTileInfo>();
		return new Vector2(tile.mTileIndexX, tile.mTileIndexY);
	}

	void WaitForMap(string _map)
	{
		// Steps at most 100 frames until the map is current and the keypad is shown, then asserts
		// the map.
		for (int i = 0; i < 100 && !(Play.mCurrentMapString == _map && Play.mKeyPadObject.activeSelf); i++)
			EngineHost.Step();
		Assert.Equal(_map, Play.mCurrentMapString);
	}

	// ---- 6_1: the clock above (6, 4).

	[Fact]
	public void Room6_1_TheClockSavesOnlyWhileTheFloorIsCalm()
	{
		Open("TileMap_6_1_generated", 6, 4);
		Face("Up");
		Examine();
		// The clock above (6,4) opens the save screen while the floor is calm. It is closed by
		// tapping SaveLoadClose.
		Assert.True(Play.mSaveLoadController.gameObject.activeSelf);
		Tap("SaveLoadClose");
		EngineHost.Run(0.5f);

		// The danger flag is set at run time, after load. The next look then opens no save screen.
		Info.SetStringData("Event_Floor_6_DangerMode", "Y");
		Examine();
		EngineHost.Run(0.5f);
		Assert.False(Play.mSaveLoadController.gameObject.activeSelf);
	}

	// ---- 6_2: the door to 6_6 above (5, 4).

	[Fact]
	public void Room6_2_TheDevilsKeyOpensTheDoorTo6_6()
	{
		Open("TileMap_6_2_generated", 5, 4, Got(Key6));
		// A step up meets the locked door message. The key is spent there, the flag is set, and
		// the next step goes to 6_6.
		Walk("Up", 1);
		CloseMessage("event_object_lock_door");

		Use(Key6);
		Assert.Equal("0", Info.ItemCount(Key6));
		Assert.Equal("Y", Info.GetStringData("Event_Used_Key_Floor_6_2"));
		Walk("Up", 1);
		WaitForMap("TileMap_6_6_generated");
	}

	// ---- 6_3: the corridor from 6_2's door (2, 22) to 6_4's (5, 5).

	[Fact]
	public void Room6_3_FirstMoveShowsTheCorridorThenBringsHerBackToTheDoor()
	{
		// The first step up from (2,21) starts the scene. After a second the flag is "Y" and the
		// camera tracks tile (2,7).
		Open("TileMap_6_3_generated", 2, 21);
		Walk("Up", 1);
		CloseMessage("event_script_6_3_type_1");
		EngineHost.Run(1f);
		Assert.Equal("Y", Info.GetStringData("Event_6_3_AnimationMode_1"));
		Assert.Same(Maps.Tile(Map, 2, 7), Play.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject);

		// Fourteen seconds take her to (2,8), and six more bring her back to (2,21). The flag
		// becomes "NN" and the camera is back on the player.
		EngineHost.Run(14f);
		Assert.Equal(new Vector2(2, 8), Tile);
		CloseMessage("event_script_6_3_type_2");
		EngineHost.Run(6f);
		Assert.Equal(new Vector2(2, 21), Tile);
		CloseMessage("event_script_6_3_type_3");
		Assert.Equal("NN", Info.GetStringData("Event_6_3_AnimationMode_1"));
		Assert.Same(Play.mPlayerObject, Play.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject);
	}

	[Fact]
	public void Room6_3_SecondMoveKeepsHerInTheCorridorAndShowsTheMessage()
	{
		// With the first scene marked "NN", a step up from (4,6) shows type_4 and reloads 6_3 with
		// her at (11,4). The second scene then leaves its flag at "N".
		Open("TileMap_6_3_generated", 4, 6, Flags("Event_6_3_AnimationMode_1", "NN"));
		Walk("Up", 1);
		CloseMessage("event_script_6_3_type_4");
		WaitForMap("TileMap_6_3_generated");
		Assert.Equal(new Vector2(11, 4), Tile);
		EngineHost.Run(1f);
		CloseMessage("event_script_6_3_type_5");
		CloseMessage("event_script_6_3_type_6");
		Assert.Equal("N", Info.GetStringData("Event_6_3_AnimationMode_2"));
	}

	// ---- 6_4: the door to 6_5 below (7, 6), the door to 6_7 (21, 3).

	[Fact]
	public void Room6_4_BackWithTheKeyTheDoorLocksBehindHerAndTheChaserComes()
	{
		// Entering with the key sets danger mode on load, plays the lock sound and puts the chaser
		// on (20,5). The way back down is locked, and 15 s end in game over.
		Open("TileMap_6_4_generated", 7, 6, Got(Key6), 0.7f);
		Assert.Equal("Y", Info.GetStringData("Event_Floor_6_DangerMode"));
		Assert.Contains("sound_0_18_door_lock", AudioController.Played);
		Assert.Equal(new Vector2(20, 5), ChaserTile());
		Tap("PadDown");
		CloseMessage("event_object_lock_door");
		Assert.Equal("TileMap_6_4_generated", Play.mCurrentMapString);

		EngineHost.Run(15f);
		Assert.True(Play.mGameOverPanel.activeSelf);
	}

	[Fact]
	public void Room6_4_TheKeyOpensTheDoorTo6_7()
	{
		// Danger mode is already "Y". The door above (21,4) is locked until the key is used, and
		// then one step up loads 6_7.
		Open("TileMap_6_4_generated", 21, 4, Got(Key6, "Event_Floor_6_DangerMode", "Y"), 0.7f);
		Tap("PadUp");
		CloseMessage("event_object_lock_door");
		Use(Key6);
		Walk("Up", 1);
		WaitForMap("TileMap_6_7_generated");
	}

	[Fact]
	public void Room6_3_TheFloorsChaserComesInByTheDoorBehindHer()
	{
		// Both 6_3 scenes are marked done. After PadLeft into 6_3, one step down brings a chaser
		// starting from (4,5) and plays BGM_monster. Three seconds then end in game over.
		Open("TileMap_6_4_generated", 1, 4, Got(Key6, "Event_Floor_6_DangerMode", "Y", "Event_6_3_AnimationMode_1", "NN", "Event_6_3_AnimationMode_2", "N"));
		Tap("PadLeft");
		WaitForMap("TileMap_6_3_generated");
		Walk("Down", 1);
		Assert.Equal(Maps.Tile(Map, 4, 5), Chaser().GetComponent<csMonsterNav>().mStartPosition);
		Assert.Contains("BGM_monster", AudioController.Played);
		EngineHost.Run(3f);
		Assert.True(Play.mGameOverPanel.activeSelf);
	}

	// ---- 6_5: the picture above (4, 4), the skull above (10, 4), the clock above (12, 4).

	[Fact]
	public void Room6_5_ThePictureLeadsHerToTheDevilAndBack()
	{
		// The picture above (4,4) moves her to (2,4) within two seconds, and the devil gets
		// "left".
		Open("TileMap_6_5_generated", 4, 4);
		Face("Up");
		Examine();
		CloseMessage("event_script_6_5_type_26");
		CloseMessage("event_script_6_5_type_27");
		EngineHost.Run(2f);
		Assert.Equal(new Vector2(2, 4), Tile);
		CloseMessage("event_script_6_5_type_1");
		Assert.Equal("left", Map.GetComponent<csEventTileMap_6_5>().mDevilAnimator.Triggers.Last());

		// Five seconds later she is on (5,5). After the messages and two more seconds she is back
		// on (4,4), with the picture flag "N" and the keypad's collider on again.
		EngineHost.Run(5f);
		Assert.Equal(new Vector2(5, 5), Tile);
		CloseMessages();
		EngineHost.Run(2f);
		Assert.Equal(new Vector2(4, 4), Tile);
		Assert.Equal("N", Info.GetStringData("Event_6_5_Animation_Done_1"));
		Assert.True(Play.mKeyPadObject.collider.enabled);
	}

	[Fact]
	public void Room6_5_TheClockworkWakesTheDevilWhoGivesTheKey()
	{
		// The clockwork is seeded with the picture scene done. Using it at the clock above (12,4)
		// chimes and disables the keypad's collider, and after 3 s the devil turns "right".
		Open("TileMap_6_5_generated", 12, 4, Got("item_5_15_clockwork", "Event_6_5_Animation_Done_1", "N"));
		Face("Up");
		Use("item_5_15_clockwork");
		Assert.Contains("sound_6_25_clock_chime", AudioController.Played);
		Assert.False(Play.mKeyPadObject.collider.enabled);
		EngineHost.Run(3f);
		Animator devil = Map.GetComponent<csEventTileMap_6_5>().mDevilAnimator;
		Assert.Equal("right", devil.Triggers.Last());
		CloseMessages();
		CloseMessages();

		// After two rounds of messages the devil returns to "default". She holds the key with
		// ItemEnableGetState false, and the clockwork is spent.
		Assert.Equal("default", devil.Triggers.Last());
		Assert.Equal("1", Info.ItemCount(Key6));
		Assert.False(Info.ItemEnableGetState(Key6));
		Assert.Equal("0", Info.ItemCount("item_5_15_clockwork"));
	}

	[Fact]
	public void Room6_5_TheSkullGivesTheClockHandsOnce()
	{
		// The skull above (10,4) gives the hands with Choose(0). The next look shows a 6_1 message
		// and offers no choice.
		Open("TileMap_6_5_generated", 10, 4);
		Face("Up");
		Examine();
		CloseMessage("event_script_6_5_type_28");
		Choose(0);
		CloseMessage("event_script_6_5_type_29");
		Assert.Equal("1", Info.ItemCount("item_6_5_clock_hands"));

		Examine();
		CloseMessage("event_object_6_1_type_3");
		Assert.False(Play.mPopupSelectAction.gameObject.activeSelf);
	}

	// ---- 7_1: the bed above (8, 4); the way in from 6_6 (4, 4), where the chaser first comes.

	[Fact]
	public void Room7_1_TheBedGivesTheWatchAndSendsHerTo5_15()
	{
		// Choose(0) at the bed above (8,4) gives the watch and sends her to 5_15 at (4,6), with
		// its animation flag "Y".
		Open("TileMap_7_1_generated", 8, 4);
		Face("Up");
		Examine();
		CloseMessage("event_script_4_2_type_1");
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_7_1_pocket_watch"));
		CloseMessage("event_script_7_1_type_1");
		WaitForMap("TileMap_5_15_generated");
		Assert.Equal(new Vector2(4, 6), Tile);
		Assert.Equal("Y", Info.GetStringData("Event_5_15_AnimationMode"));
	}

	[Fact]
	public void Room7_1_BackFrom5_15ASlowChaserAndThirtySecondsThenItRuns()
	{
		// Four steps down from (4,4) start the chase. The flag becomes "Y", the chaser appears on
		// (4,4) at speed 0.1 and the timer is shown.
		Open("TileMap_7_1_generated", 4, 4, Got("item_7_1_pocket_watch", "Event_5_15_AnimationMode", "Y"), 0.7f);
		Walk("Down", 4);
		Assert.Equal("Y", Info.GetStringData("Event_7_MonsterDangerMode"));
		Assert.Equal(new Vector2(4, 4), ChaserTile());
		Assert.Equal(0.1f, Chaser().GetComponent<csMonsterNav>().mSpeed);
		Assert.True(Play.mTimerUIController.gameObject.activeSelf);
		Assert.False(Play.mGameOverPanel.activeSelf);

		// After 28 more seconds the flag is "YY", the chaser runs at speed 3 and the timer is
		// hidden.
		EngineHost.Run(28f);
		Assert.Equal("YY", Info.GetStringData("Event_7_MonsterDangerMode"));
		Assert.Equal(3f, Chaser().GetComponent<csMonsterNav>().mSpeed);
		Assert.False(Play.mTimerUIController.gameObject.activeSelf);
	}

	// ---- 7_2: FIRSTMOVE (9, 9), SECONDMOVE (9, 14), THIRDMOVE (5, 19) under the knife.

	[Fact]
	public void Room7_2_InTheChaseTheVasesBreakBehindHer()
	{
		// Two steps down from (9,7) reach FIRSTMOVE at (9,9). The first vase breaks and blocks the
		// first lock tile, while the second stays open.
		Open("TileMap_7_2_generated", 9, 7, Flags("Event_7_MonsterDangerMode", "Y"), 0.7f);
		csEventTilemap_7_2 room = Map.GetComponent<csEventTilemap_7_2>();
		Walk("Down", 2);
		Assert.Equal("Y", Info.GetStringData("Event_7_2_ItemBroken_1"));
		Assert.True(room.mBrokenFirst.activeSelf);
		Assert.False(room.mDefaultFirst.activeSelf);
		Assert.False(room.mFirstLockTile.mEnableMove);
		Assert.True(room.mSecondLockTile.mEnableMove);

		// Five more steps reach SECONDMOVE at (9,14). The second vase breaks and blocks its tile,
		// so the vase sound has played twice.
		Walk("Down", 5);
		Assert.True(room.mBrokenSecond.activeSelf);
		Assert.False(room.mSecondLockTile.mEnableMove);
		Assert.Equal(2, AudioController.Played.Count(s => s == "sound_7_10_broken_vase"));
	}

	[Fact]
	public void Room7_2_SheWhoStopsUnderTheKnifeIsHit()
	{
		// One step down from (5,18) puts her on THIRDMOVE. The knife is thrown, and half a second
		// later the game is over with her still on (5,19).
		Open("TileMap_7_2_generated", 5, 18, Flags("Event_7_MonsterDangerMode", "Y"), 0.7f);
		GameObject knife = Map.GetComponent<csEventTilemap_7_2>().mKnifeObject;
		Walk("Down", 1);
		Assert.Equal("throw", Ani(knife).Triggers.Last());
		Assert.Contains("sound_3_34_flying_knife", AudioController.Played);
		EngineHost.Run(0.5f);
		Assert.True(Play.mGameOverPanel.activeSelf);
		Assert.Equal(new Vector2(5, 19), Tile);
	}

	// ---- 7_3: the clock above (8, 4); the parents by the way out.

	[Fact]
	public void Room7_3_TheClockHandsOnTheClockMarkTheTrueEnding()
	{
		// The seeded hands used at the clock above (8,4) set the TrueType2 ending flag and are
		// spent.
		Open("TileMap_7_3_generated", 8, 4, Got("item_6_5_clock_hands"));
		Face("Up");
		Use("item_6_5_clock_hands");
		Assert.Equal("Y", Info.GetStringData("Event_Ending_TrueType2"));
		Assert.Equal("0", Info.ItemCount("item_6_5_clock_hands"));
	}

	[Fact]
	public void Room7_3_AfterTheKillHerParentsAppearAndSheWalksOutTo8_1()
	{
		// With the chase over ("N"), both parents are enabled on load and the keypad is hidden
		// until the type_1 message.
		Open("TileMap_7_3_generated", 1, 6, Flags("Event_7_MonsterDangerMode", "N"));
		csEventTileMap_7_3 room = Map.GetComponent<csEventTileMap_7_3>();
		Assert.Equal("enable", room.mAnimationDad.Triggers.Last());
		Assert.Equal("enable", room.mAnimationMother.Triggers.Last());
		Assert.False(Play.mKeyPadObject.activeSelf);
		EngineHost.Run(1f);
		CloseMessage("event_script_7_3_type_1");

		// Nine seconds walk her to (5,10), still in 7_3. Six more load 8_1 in ending mode, with
		// its bed shown.
		EngineHost.Run(9f);
		Assert.Equal(new Vector2(5, 10), Tile);
		Assert.Equal("TileMap_7_3_generated", Play.mCurrentMapString);
		EngineHost.Run(6f);
		Assert.Equal("TileMap_8_1_generated", Play.mCurrentMapString);
		Assert.Equal("Y", Info.GetStringData("Event_Ending_Animation_Mode"));
		Assert.True(Map.GetComponent<csEventTileMap_8_1>().mBedObject.activeSelf);
	}

	[Theory]
	[InlineData("YY", true)]
	[InlineData("Y", false)]
	public void Room7_3_AFastChaserCatchesHerWhileSheWalksAwayASlowOneDoesNot(string _mode, bool _caught)
	{
		// Eight steps left from (10,6) would end on x 2. A "YY" chaser stops her before that, so
		// Tile.x stays above 2, while a "Y" one lets her arrive.
		Open("TileMap_7_3_generated", 10, 6, Flags("Event_7_MonsterDangerMode", _mode), 0.7f);
		Walk("Left", 8);
		Assert.NotNull(Chaser());
		Assert.Equal(_caught, Play.mGameOverPanel.activeSelf);
		Assert.Equal(_caught, Tile.x > 2);
	}

	// ---- 7_4: the heater above (22, 8), the first tile on her way in (23, 8).

	[Fact]
	public void Room7_4_TheWatchInTheHeaterKillsTheChaser()
	{
		Open("TileMap_7_4_generated", 23, 8, Got("item_7_1_pocket_watch", "Event_7_MonsterDangerMode", "Y"), 0.7f);
		// The report component is added to the map's object to count the cover's fade-out reports
		// made while the chaser burns.
		CoverReport report = Map.AddComponent<CoverReport>();
		// One step left from (23,8) puts her below the heater at (22,8) with the chaser present.
		// The watch then ends the chase ("N") and plays the burn sound.
		Walk("Left", 1);
		Assert.NotNull(Chaser());
		Face("Up");
		Use("item_7_1_pocket_watch");
		Assert.Equal("N", Info.GetStringData("Event_7_MonsterDangerMode"));
		Assert.Contains("sound_7_20_burn", AudioController.Played);
		EngineHost.Run(2.5f);
		Assert.Null(Chaser());
		Assert.False(Play.mGameOverPanel.activeSelf);
		// The cover's fade-out, started from its fade-in's report, is reported to the room too.
		Assert.Equal(1, report.mDisableDone);
	}
}

/// <summary>Counts the under-UI cover's fade-out reports that reach the room's object.</summary>
public class CoverReport : MonoBehaviour
{
	/// <summary>
	/// Counts how many times BlackCoverDisableAnimationDone has been called on this object. The
	/// test expects 1.
	/// </summary>
	public int mDisableDone;

	public void BlackCoverDisableAnimationDone()
	{
		// Each report adds one, and nothing resets the count.
		mDisableDone++;
	}
}
