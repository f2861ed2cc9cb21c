/*
 * Plays floor 5's rooms through the shared helpers. Small helpers read tile components, and
 * PlayUntil steps frame by frame while tapping messages until a condition holds. The four floor
 * tasks are seeded as "Y" flags, so each room can be tested as the last task or without the
 * others. Monster scenes are started by seeding Event_Floor_5_CurrentMonster before load and are
 * followed across the maps they send her to. Door tiles are checked through the "LOCK" and
 * "UNLOCK" event states.
 */
using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Floor 5's rooms, played through the start's maps.</summary>
public partial class RoomTests
{
	/// <summary>
	/// Reads the event state of the csItemHaveEvent on tile (_x,_y). The tests compare it with
	/// "LOCK" and "UNLOCK".
	/// </summary>
	string DoorState(int _x, int _y)
	{
		return Maps.Tile(Map, _x, _y).GetComponent<csItemHaveEvent>().mEventState;
	}

	/// <summary>
	/// Returns whatever GetComponent gives for T on that tile.
	/// </summary>
	T At<T>(int _x, int _y) where T : Component
	{
		return Maps.Tile(Map, _x, _y).GetComponent<T>();
	}

	/// <summary>Steps on, tapping through every message, until _done holds.</summary>
	void PlayUntil(Func<bool> _done)
	{
		// Stepping stops after 1200 frames, so a scene that never ends fails the assert instead of
		// hanging. A message is tapped every frame so that scenes waiting on one move on. The
		// final assert evaluates _done once more.
		for (int i = 0; i < 1200 && !_done(); i++)
		{
			EngineHost.Step();
			Ui.Tap("PopupMessage");
		}
		Assert.True(_done());
	}

	/// <summary>Walks through the door ahead and waits for the next map to fade in.</summary>
	void WalkThrough(string _direction, string _map)
	{
		// Takes one step into the door, allows a second for the fade, then checks the new map and
		// that the keypad is back.
		Walk(_direction, 1);
		EngineHost.Run(1f);
		Assert.Equal(_map, Play.mCurrentMapString);
		Assert.True(Play.mKeyPadObject.activeSelf);
	}

	// ---- 5_1 to 5_4: the four tasks (5_2's flower, 5_1's hall, the trees of 5_3 and 5_4) open the
	// bridge from 5_1 to 5_5 (11,7), (12,7) and the door from 5_2 to 5_6 (1,13).

	[Fact]
	public void Room5_1_TheHallGivesTheSeedsOnceAndTheBerriesOpenTheBridgeAfterTheOtherTasks()
	{
		// The three other tasks are seeded as done, together with one berries item, so the hall is
		// the only task left.
		Open("TileMap_5_1_generated", 15, 4, _info =>
		{
			foreach (string task in new[] { "Event_5_2_flower_Done", "Event_5_3_Tree_Done", "Event_5_4_Tree_Done" })
				_info.SetStringData(task, "Y");
			_info.AddItemCount("item_5_4_berries", "1");
		});
		Face("Up");
		Examine();
		Assert.Contains("sound_5_05_small_breath", AudioController.Played);
		CloseMessage("event_script_5_1_type_2");
		Choose(0);
		CloseMessage("event_script_5_1_type_3");
		Assert.Equal("1", Info.ItemCount("item_5_1_frozen_seeds"));
		// The second look shows type_2 with no choice popup, so the seeds are given once. The
		// bridge tile (11,7) is still LOCK because the hall itself is not done yet.
		Examine();
		CloseMessage("event_script_5_1_type_2");
		Assert.False(Play.mPopupSelectAction.gameObject.activeSelf);
		Assert.Equal("LOCK", DoorState(11, 7));

		// The berries finish the hall. Its flag becomes "Y", both bridge tiles (11,7) and (12,7)
		// unlock with one shake and the bridge sound, and then two messages follow.
		Use("item_5_4_berries");
		Assert.Equal("Y", Info.GetStringData("Event_5_1_HallEvent_Done"));
		Assert.Equal("UNLOCK", DoorState(11, 7));
		Assert.Equal("UNLOCK", DoorState(12, 7));
		Assert.Equal(1, Shakes());
		Assert.Contains("sound_5_09_bridge_connection", AudioController.Played);
		CloseMessage("event_script_5_1_type_4");
		CloseMessage("event_script_5_1_type_5");
	}

	[Fact]
	public void Room5_2_TheSeedsGrowTheFlowerButTheDoorWaitsForTheOtherTasks_TheScissorsAreTaken()
	{
		// She gets one frozen seed. The flower object at (4,4) starts hidden.
		Open("TileMap_5_2_generated", 4, 5, _info => _info.AddItemCount("item_5_1_frozen_seeds", "1"));
		GameObject flower = At<csEvent_5_2_flower>(4, 4).mFlowerObject;
		Assert.False(flower.activeSelf);
		Face("Up");
		Examine();
		CloseMessage("event_script_5_2_type_2");

		// The seeds grow the flower and set its task. The door (1,13) stays LOCK because no other
		// task is seeded, and no message opens.
		Use("item_5_1_frozen_seeds");
		Assert.True(flower.activeSelf);
		Assert.Equal("Y", Info.GetStringData("Event_5_2_flower_Done"));
		Assert.Contains("sound_5_18_sprout", AudioController.Played);
		Assert.Equal("LOCK", DoorState(1, 13));
		Assert.False(Play.mPopupMessage.gameObject.activeSelf);
		Examine();
		CloseMessage("event_script_5_2_type_3");

		// Three steps right from x 4 put her below the scissors at (7,4). Choose(0) takes them and
		// hides their object.
		Walk("Right", 3);
		Face("Up");
		Examine();
		CloseMessage("event_script_5_2_type_4");
		Choose(0);
		CloseMessage("event_script_5_2_type_5");
		Assert.Equal("1", Info.ItemCount("item_5_2_garden_scissors"));
		Assert.False(At<csEvent_5_2_scissors>(7, 4).mScissorObject.activeSelf);
	}

	/// <summary>A tree takes _used: its messages, then _given, its task done, and _after when looked at.</summary>
	void TreeAnswers(string _used, string _given, string _task, string _after, params string[] _messages)
	{
		// Uses the item, closes _messages in order, checks that _given is now 1 and _task is "Y",
		// and then expects _after on the next look. In 5_3, for example, the scissors give type_4
		// and type_5, then the twig, then type_2.
		Use(_used);
		foreach (string message in _messages)
			CloseMessage(message);
		Assert.Equal("1", Info.ItemCount(_given));
		Assert.Equal("Y", Info.GetStringData(_task));
		Examine();
		CloseMessage(_after);
	}

	[Fact]
	public void Room5_3_TheScissorsCutATwigFromTheTree()
	{
		// The tree is below (20,5). Before the scissors, looking at it shows type_3.
		Open("TileMap_5_3_generated", 20, 5, _info => _info.AddItemCount("item_5_2_garden_scissors", "1"));
		Face("Down");
		Examine();
		CloseMessage("event_script_5_3_type_3");

		TreeAnswers("item_5_2_garden_scissors", "item_5_3_twig", "Event_5_3_Tree_Done", "event_script_5_3_type_2", "event_script_5_3_type_4", "event_script_5_3_type_5");
		Assert.Contains("sound_5_26_sawing_tree", AudioController.Played);
	}

	[Fact]
	public void Room5_4_AVoiceCallsOnceWhileTheBerriesHangAndTheTwigGetsThem()
	{
		// One step left from (7,15) plays the voice, type_1 and type_2. Stepping right and back
		// left again shows nothing, so the voice plays once.
		Open("TileMap_5_4_generated", 7, 15, _info => _info.AddItemCount("item_5_3_twig", "1"));
		Walk("Left", 1);
		CloseMessage("event_script_5_4_type_1");
		CloseMessage("event_script_5_4_type_2");
		Walk("Right", 1);
		Walk("Left", 1);
		Assert.False(Play.mPopupMessage.gameObject.activeSelf);

		Walk("Right", 1);
		// Back on x 7, four steps up reach (7,11), with the tree to the left at (6,11). While the
		// berries hang, a look shows type_5 and type_10.
		Walk("Up", 4);
		Face("Left");
		Examine();
		CloseMessage("event_script_5_4_type_5");
		CloseMessage("event_script_5_4_type_10");
		TreeAnswers("item_5_3_twig", "item_5_4_berries", "Event_5_4_Tree_Done", "event_script_5_4_type_6", "event_script_5_4_type_7", "event_script_5_4_type_8", "event_script_5_4_type_9");
		// Once the twig has taken the berries, their object on the tree is hidden.
		Assert.False(At<csEvent_5_4_tree>(6, 11).mBerryObject.activeSelf);
	}

	// ---- The staged monsters: 5_2's skull, 5_4's horror girl and the cut-scene in 5_13.

	[Fact]
	public void Room5_2_TheCherryTreesFallOnTheSkullThen5_16TakesHerBack()
	{
		// The skull is seeded as the floor's current monster. The room takes control from her at
		// once: mIsEnable is false.
		Open("TileMap_5_2_generated", 1, 6, _info => _info.SetStringData("Event_Floor_5_CurrentMonster", "MonsterSkullBase"), 0.7f);
		csEventTileMap_5_2 room = Map.GetComponent<csEventTileMap_5_2>();
		Assert.False(Heroine.mIsEnable);

		PlayUntil(() => Info.GetStringData("Event_5_2_Tree_Kill_Monster") == "Y");
		Assert.Contains("sound_5_21_falling_tree", AudioController.Played);
		Assert.False(room.mCherryTree1.activeSelf);
		Assert.True(room.mMonsterKillObject.activeSelf);
		Assert.Equal("show", room.mGhostAnimator.Triggers.Last());
		// One more step gives the removal of the killed monster a frame. Assert.False uses
		// UnityEngine.Object's bool conversion, which is false for a destroyed object.
		EngineHost.Step();
		Assert.False(room.mMonster);

		// The kill sends her to 5_16 with its animation flag "Y" and clears the current monster to
		// empty.
		PlayUntil(() => Play.mCurrentMapString == "TileMap_5_16_generated");
		Assert.Equal("Y", Info.GetStringData("Event_5_16_AnimationMode_1"));
		Assert.Equal("", Info.GetStringData("Event_Floor_5_CurrentMonster"));

		// Back in 5_2 on her old tile, a fresh room component still shows the fallen tree, because
		// the kill flag stays "Y" and only the 5_16 flag returns to "N".
		PlayUntil(() => Play.mCurrentMapString == "TileMap_5_2_generated" && Play.mKeyPadObject.activeSelf);
		Assert.Equal(new Vector2(1, 6), Tile);
		Assert.Equal("N", Info.GetStringData("Event_5_16_AnimationMode_1"));
		Assert.Equal("Y", Info.GetStringData("Event_5_2_Tree_Kill_Monster"));
		Assert.False(Map.GetComponent<csEventTileMap_5_2>().mCherryTree1.activeSelf);
	}

	[Fact]
	public void Room5_4_TheHorrorGirlsScenePlaysIn5_13OnceAndEndsBackIn5_4()
	{
		// The horror girl is seeded as the monster, with one ring to be spent by the scene.
		Open("TileMap_5_4_generated", 7, 15, _info =>
		{
			_info.SetStringData("Event_Floor_5_CurrentMonster", "Monster_HorrorGirlBase");
			_info.AddItemCount("item_5_9_ring", "1");
		});
		Animator ghost = Map.GetComponent<csEventTileMap_5_4>().mGhostAnimator;
		PlayUntil(() => Play.mCurrentMapString == "TileMap_5_13_generated");
		// Before the move to 5_13, the ghost receives exactly two triggers, "disable" then
		// "enable".
		Assert.Equal(new[] { "disable", "enable" }, ghost.Triggers);
		Assert.True(Map.GetComponent<csEventTileMap_5_13>().mDevilObject.activeSelf);

		// The wait ends only when she is back in 5_4 and that sound message is showing. The ring
		// is then spent, Room_Num1_Clear is "Y" and the colour object is hidden.
		PlayUntil(() => Play.mCurrentMapString == "TileMap_5_4_generated" && MessageText == "event_object_when_sound_open");
		Assert.Equal(new Vector2(7, 15), Tile);
		Assert.Equal("N", Info.GetStringData("Event_5_13_AnimationMode"));
		Assert.Equal("Y", Info.GetStringData("Event_Room_Num1_Clear"));
		Assert.Equal("0", Info.ItemCount("item_5_9_ring"));
		Assert.False(Map.GetComponent<csEventTileMap_5_4>().mColorObject12.activeSelf);
		CloseMessage("event_object_when_sound_open");

		// She goes on through 5_8 (twelve steps right) back into 5_13. The devil stays hidden and
		// no message opens, so the scene plays once.
		WalkThrough("Right", "TileMap_5_8_generated");
		Walk("Right", 12);
		WalkThrough("Right", "TileMap_5_13_generated");
		EngineHost.Run(1f);
		Assert.False(Map.GetComponent<csEventTileMap_5_13>().mDevilObject.activeSelf);
		Assert.False(Play.mPopupMessage.gameObject.activeSelf);
	}

	// ---- The monsters woken by a room's puzzle: 5_10's rabbit, 5_11's skull, 5_12's plant.

	[Fact]
	public void Room5_10_TheBookGivesTheCutterThatOpensTheSackAndWakesTheRabbit()
	{
		// The book is below (10,11). Choose(0) takes the cutter, and the next look offers no
		// choice.
		Open("TileMap_5_10_generated", 10, 11);
		Face("Down");
		Examine();
		CloseMessage("event_script_5_10_type_6");
		CloseMessage("event_script_5_10_type_7");
		Choose(0);
		CloseMessage("event_script_5_10_type_8");
		Examine();
		CloseMessage("event_script_5_10_type_6");
		Assert.False(Play.mPopupSelectAction.gameObject.activeSelf);

		// Three steps left reach (7,11), above the sack, which shows a message from 4_2's script.
		// The cutter opens it and sets the rabbit as the current monster.
		Walk("Left", 3);
		Face("Down");
		Examine();
		CloseMessage("event_script_4_2_type_18");
		Use("item_5_10_cutter");
		CloseMessage("event_script_5_10_type_9");
		CloseMessage("event_script_5_10_type_10");
		Assert.Equal("MonsterRabbitBase", Info.GetStringData("Event_Floor_5_CurrentMonster"));
		// After 1.6 s the rabbit exists and its direction component aims at the player object.
		EngineHost.Run(1.6f);
		GameObject rabbit = Map.GetComponent<csEventTileMap_5_10>().mMonster;
		Assert.Same(Play.mPlayerObject, rabbit.GetComponent<csMonsterDirection>().mPlayerObject);
	}

	[Fact]
	public void Room5_11_TheBagFromTheDrawerShowsTheWindowSkullThatPutsOutTheCandles()
	{
		// The drawer is right of (15,10). Choose(1) declines and leaves the bag count at 0.
		Open("TileMap_5_11_generated", 15, 10);
		csEventTileMap_5_11 room = Map.GetComponent<csEventTileMap_5_11>();
		Face("Right");
		Examine();
		CloseMessage("event_script_5_11_type_5");
		Choose(1);
		Assert.Equal("0", Info.ItemCount("item_5_11_plastic_bag"));

		Examine();
		CloseMessage("event_script_5_11_type_5");
		// Choose(0) takes the bag and shows the window picture. The candle is still lit at this
		// point.
		Choose(0);
		CloseMessage("event_script_5_11_type_6");
		Assert.Equal("1", Info.ItemCount("item_5_11_plastic_bag"));
		Assert.Equal("show", Ani(room.mPictureObject).Triggers.Last());
		Assert.True(room.mCandleObject1.activeSelf);

		// 1.6 s later the candle is out and Light_Off is "Y". One more second sets the skull as
		// monster, starting from (10,4) and chasing the player.
		EngineHost.Run(1.6f);
		Assert.False(room.mCandleObject1.activeSelf);
		Assert.Equal("Y", Info.GetStringData("Room_5_11_Light_Off"));
		EngineHost.Run(1f);
		Assert.Equal("MonsterSkullBase", Info.GetStringData("Event_Floor_5_CurrentMonster"));
		Assert.Same(Maps.Tile(Map, 10, 4), room.mMonster.GetComponent<csMonsterNav>().mStartPosition);
		Assert.Same(Play.mPlayerObject, room.mMonster.GetComponent<csMonster>().mPlayerObject);
	}

	[Fact]
	public void Room5_12_ThePollenGoesFromFlowerToFlowerThenTheTreeWakesThePlantAtTheDoor()
	{
		// One step left from (2,7) creates no monster yet: the flag is still empty.
		Open("TileMap_5_12_generated", 2, 7, _info => _info.AddItemCount("item_5_11_plastic_bag", "1"));
		Walk("Left", 1);
		Assert.Equal("", Info.GetStringData("Event_5_12_MonsterCreated"));
		// Eleven right and three down reach (12,10), above the tree. The bag used there gives the
		// pollen after Choose(0).
		Walk("Right", 11);
		Walk("Down", 3);
		Face("Down");
		Examine();
		CloseMessage("event_script_5_12_type_12");
		Use("item_5_11_plastic_bag");
		CloseMessage("event_script_5_12_type_15");
		Choose(0);
		CloseMessage("event_script_5_12_type_17");
		CloseMessage("event_script_5_12_type_18");

		// Each flower takes its own pollen in order. From x 12 the steps are left 2 to x 10, right
		// 1 to 11, right 2 to 13 and right 1 to 14, each time facing down.
		string[] pollen = { "a", "b", "c", "d" };
		int[] flowers = { 10, 11, 13, 14 };
		for (int i = 0; i < 4; i++)
		{
			Walk(flowers[i] < Tile.x ? "Left" : "Right", Math.Abs(flowers[i] - (int)Tile.x));
			Face("Down");
			Use("item_5_12_pollen_" + pollen[i]);
			CloseMessages();
		}
		// After the fourth flower, two steps left bring her back to x 12. The tree's type_13
		// message then puts the plant in its waiting state.
		Assert.Equal("Y", Info.GetStringData("Event_5_12_is_done"));
		Walk("Left", 2);
		Face("Down");
		Examine();
		CloseMessage("event_script_5_12_type_13");
		Assert.Equal("Y", Info.GetStringData("Event_5_12_isMonster_Wait"));

		// Going back up and left to (1,7) wakes the plant, with its start tile at (12,13).
		Walk("Up", 3);
		Walk("Left", 11);
		Assert.Equal("Monster_plants_Base", Info.GetStringData("Event_Floor_5_CurrentMonster"));
		GameObject plant = Map.GetComponent<csEventTileMap_5_12>().mMonster;
		Assert.Same(Maps.Tile(Map, 12, 13), plant.GetComponent<csMonsterNav>().mStartPosition);
	}

	// ---- 5_14: twelve things at x 3 and 9 (rows 5 to 10), the button (7,4), the door to 5_15 (6,3).

	void Select()
	{
		// Looks at the thing ahead, closes every message and takes the first option.
		Examine();
		CloseMessages();
		Choose(0);
	}

	[Fact]
	public void Room5_14_OnlyThingsThreeFourAndTwelveOpenTheDoor()
	{
		// She selects (3,5), (3,7) and (3,8), then goes to (6,4). The button at (7,4), with that
		// wrong set, gives one shake and leaves the door at (6,3) locked.
		Open("TileMap_5_14_generated", 4, 5);
		Face("Left");
		Select();
		Walk("Down", 2);
		Face("Left");
		Select();
		Walk("Down", 1);
		Face("Left");
		Select();
		Walk("Up", 4);
		Walk("Right", 2);
		Face("Right");
		Examine();
		Assert.Equal(1, Shakes());
		Assert.Equal("LOCK", DoorState(6, 3));

		// Back at (4,5), taking the first option at (3,5) again hides its top object. She then
		// selects (9,10) from (8,10), showing its bottom object.
		Walk("Left", 2);
		Walk("Down", 1);
		Face("Left");
		Examine();
		CloseMessage("event_object_5_14_select_type1");
		Choose(0);
		Assert.False(At<csEvent_5_14_item>(3, 5).mObjectItemTop.activeSelf);
		Walk("Right", 4);
		Walk("Down", 5);
		Face("Right");
		Select();
		Assert.True(At<csEvent_5_14_item>(9, 10).mObjectItemBottom.activeSelf);
		// Six up from (8,10) is (8,4), so facing left is the button. With (3,7), (3,8) and (9,10)
		// selected, it unlocks the door, and Shakes() still reads 1.
		Walk("Up", 6);
		Face("Left");
		Examine();
		CloseMessage("event_script_5_14_type_1");
		Assert.Equal("UNLOCK", DoorState(6, 3));
		Assert.Equal(1, Shakes());
	}

	[Fact]
	public void Room5_15_TheBooksClockworkDropsHerThroughTheHoleTo6_1()
	{
		// The book is above (5,5). Choose(1) declines, and Choose(0) opens nine pages, type_6 to
		// type_14. A last Choose(0) takes the clockwork and opens the hole.
		Open("TileMap_5_15_generated", 5, 5);
		GameObject hole = Map.GetComponent<csEventTileMap_5_15>().mHoleTile;
		Face("Up");
		Examine();
		CloseMessage("event_script_5_15_type_5");
		Choose(1);
		Examine();
		CloseMessage("event_script_5_15_type_5");
		Choose(0);
		for (int page = 6; page <= 14; page++)
			CloseMessage("event_script_5_15_type_" + page);
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_5_15_clockwork"));
		CloseMessage("event_script_5_15_type_15");
		Assert.True(hole.activeSelf);
		Assert.Contains("sound_5_68_falling", AudioController.Played);

		// Two seconds bring type_4. One more second lands her on 6_1 at (6,5) with the drop flag
		// "Y".
		EngineHost.Run(2f);
		CloseMessage("event_script_5_15_type_4");
		EngineHost.Run(1f);
		Assert.Equal("TileMap_6_1_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(6, 5), Tile);
		Assert.Equal("Y", Info.GetStringData("Event_Dorocy_5_15_DropMode"));
	}
}
