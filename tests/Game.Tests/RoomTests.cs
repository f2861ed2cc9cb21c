/*
 * Holds the room tests' shared helpers, used by every part of RoomTests: Map, Shakes, and
 * SpriteName in the floor 2 part. It also holds the rooms of floors 3 to 5, plus 2_8 and 4_1. Room
 * helpers open a map and then cache that room's objects in fields such as mRoom35, mDevil and
 * mKey, so the helper must run before a test reads them. Animator triggers and played sounds are
 * recorded as lists, so asserts read the last trigger or count the entries.
 */
using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Room puzzles, grouped by room: each test opens the play scene on the start's map of the
/// room, in a game with the flags and items it needs, then plays through the heroine's buttons and the
/// popups.</summary>
public partial class RoomTests : PlayWorld
{
	/// <summary>
	/// This is read from Play on every access, so after a map change it returns the new map's
	/// container.
	/// </summary>
	GameObject Map
	{
		get { return Play.mMapContainer; }
	}

	/// <summary>
	/// Counts every "shake" trigger recorded on the camera's animator. In 4_9, for example, five
	/// dropped stones give 5.
	/// </summary>
	int Shakes()
	{
		return Ani(Play.mPlayerCamera).Triggers.Count(t => t == "shake");
	}

	// ---- 3_5: the curtain at (5,6), the flower at (8,6), the locked door on the exit (15,7).

	csEventTileMap_3_5 mRoom35;

	/// <summary>
	/// Opens 3_5 on row 5 at column _x. Open35(5) stands her above the curtain at (5,6), and
	/// Open35(8) above the flower at (8,6). It then caches the room component that the tests read.
	/// </summary>
	void Open35(int _x, Action<csGameInfoController> _game = null)
	{
		Open("TileMap_3_5_generated", _x, 5, _game);
		mRoom35 = Map.GetComponent<csEventTileMap_3_5>();
	}

	/// <summary>
	/// Seeds the two flags the curtain test produces, so later tests start with the flower open
	/// without playing the curtain.
	/// </summary>
	static void OpenFlower(csGameInfoController _info)
	{
		_info.SetStringData("Event_3_5_Window_Open", "Y");
		_info.SetStringData("Event_3_5_FlowerState", "OPENED");
	}

	[Fact]
	public void Room3_5_TheCurtainOpensTheWindowAndTheLightOpensTheFlower()
	{
		Open35(5);
		// Before the curtain is drawn, the throne's last trigger is "default".
		Assert.Equal("default", Ani(mRoom35.mThroneObject).Triggers.Last());

		Examine();
		CloseMessage("event_script_3_5_type_5");
		// Choice 0 draws the curtain. The window opens, and the light then opens the flower in the
		// same step.
		Choose(0);

		Assert.Equal("Y", Info.GetStringData("Event_3_5_Window_Open"));
		Assert.Equal("open", Ani(mRoom35.mWindowObject).Triggers.Last());
		Assert.Equal("OPENED", Info.GetStringData("Event_3_5_FlowerState"));
		Assert.Equal("open", Ani(mRoom35.mThroneObject).Triggers.Last());

		Examine();
		CloseMessage("event_script_3_5_type_6");
		// A second look gives a different message and no choice popup, so the curtain acts only
		// once.
		Assert.False(Play.mPopupSelectAction.gameObject.activeSelf);
	}

	[Fact]
	public void Room3_5_PoisonThenTheEmptyBottleGivesHoneyAndUnlocksTheDoor()
	{
		Open35(8, _info =>
		{
			OpenFlower(_info);
			_info.AddItemCount("item_3_3_poison_bottle", "1");
			_info.AddItemCount("item_3_4_empties", "1");
		});
		csItemHaveEvent door = mRoom35.mLockDoorTile.GetComponent<csItemHaveEvent>();
		Assert.Equal("LOCK", door.mEventState);

		// The poison turns the flower state from OPENED to DIE.
		Use("item_3_3_poison_bottle");
		Assert.Equal("DIE", Info.GetStringData("Event_3_5_FlowerState"));
		Assert.Equal("die", Ani(mRoom35.mThroneObject).Triggers.Last());
		Assert.Contains("sound_3_42_poison", AudioController.Played);
		CloseMessage("event_script_3_5_type_12");

		// The empties on the dead flower become the honey bottle. This unlocks the door on the
		// exit and sets the 3_10 danger flag. Its two messages come in this order.
		Use("item_3_4_empties");
		Assert.Equal("1", Info.ItemCount("item_3_5_honey_bottle"));
		Assert.Equal("0", Info.ItemCount("item_3_4_empties"));
		Assert.Equal("UNLOCK", door.mEventState);
		Assert.Equal("Y", Info.GetStringData("Event_3_10_DangerState"));
		CloseMessage("event_script_3_5_type_11");
		CloseMessage("event_object_when_sound_open");
	}

	[Fact]
	public void Room3_5_AnotherItemOnTheOpenFlowerKills()
	{
		Open35(8, _info =>
		{
			OpenFlower(_info);
			_info.AddItemCount("item_3_4_empties", "1");
		});

		// Any other item on the open, unpoisoned flower makes it kill. The game-over panel shows
		// after 1.5 seconds.
		Use("item_3_4_empties");
		Assert.Equal("kill", Ani(mRoom35.mThroneObject).Triggers.Last());
		Assert.Contains("sound_1_06_sting", AudioController.Played);
		EngineHost.Run(1.5f);
		Assert.True(Play.mGameOverPanel.activeSelf);
	}

	// ---- 4_9: the hammer spot at (5,6), the stones above the room.

	[Fact]
	public void Room4_9_TheHandleBecomesTheHammerAndTheStonesDrop()
	{
		// She stands on (5,5) with the hammer spot below her.
		Open("TileMap_4_9_generated", 5, 5, _info => _info.AddItemCount("item_4_4_hammer_handle", "1"));
		GameObject stones = Map.GetComponent<csEventTileMap_4_9>().mStoneObject;
		GameObject shine = Map.GetComponent<csEventTileMap_4_9>().mShineObject;

		Examine();
		CloseMessage("event_script_4_9_type_1");

		// Using the handle turns it into the hammer, so the handle count is "0" and the hammer
		// count "1". It also hides the shine.
		Use("item_4_4_hammer_handle");
		Assert.Equal("0", Info.ItemCount("item_4_4_hammer_handle"));
		Assert.Equal("1", Info.ItemCount("item_4_9_hammer"));
		Assert.False(shine.activeSelf);
		CloseMessage("event_script_4_9_type_2");

		// The stones drop only once the message is closed. Run(1.2f) lets all five falls happen,
		// each with one shake and one drop sound.
		Assert.Equal("drop", Ani(stones).Triggers.Last());
		EngineHost.Run(1.2f);
		Assert.Equal(5, Shakes());
		Assert.Equal(5, AudioController.Played.Count(s => s == "stone_drop_effect"));

		Examine();
		CloseMessage("event_script_4_2_type_2");
	}

	// ---- 4_10 and 4_11: the diary below the heroine's tile (5,5), the bed left of it, the wardrobe
	// right of it, the key's place above it, the devil by the door.

	GameObject mDevil, mKey;

	/// <summary>
	/// Both bedrooms use csEventTileMap_4_10. Only the key's component differs, and any room other
	/// than "4_10" takes the csEvent_4_11_key path.
	/// </summary>
	void OpenBedroom(string _room, Action<csGameInfoController> _game = null)
	{
		Open("TileMap_" + _room + "_generated", 5, 5, _game);
		csEventTileMap_4_10 room = Map.GetComponent<csEventTileMap_4_10>();
		mDevil = room.mDevilObject;
		mKey = _room == "4_10" ? room.mKeyObject.GetComponent<csEvent_4_10_key>().mKeyObject : room.mKeyObject.GetComponent<csEvent_4_11_key>().mKeyObject;
	}

	[Theory]
	[InlineData("4_10")]
	[InlineData("4_11")]
	public void Room4_10_4_11_TheDiaryRocksTheBedOnce(string _room)
	{
		OpenBedroom(_room);
		// The devil and the key are both hidden until the events below show them.
		Assert.False(mDevil.activeSelf);
		Assert.False(mKey.activeSelf);

		// In both rooms the diary gives two pages and sets the shared 4_10 read flag. The bed
		// rocks, and after half a second a third message shows the frightened speaker. That
		// message uses the 4_11 key in either room.
		Examine();
		CloseMessage("event_script_" + _room + "_type_1");
		CloseMessage("event_script_" + _room + "_type_2");
		Assert.Equal("Y", Info.GetStringData("Event_4_10_Read_Dairy"));
		Assert.Contains("sound_4_86_bed_rocking", AudioController.Played);
		EngineHost.Run(0.5f);
		Assert.Equal("Dorocy", Play.mPopupMessage.mCharName.text);
		Assert.Equal("ui_gameplay_dorosi_fright", Play.mPopupMessage.mCharSprite.spriteName);
		CloseMessage("event_script_4_11_type_3");

		// Read again, the diary gives only its two pages, and no popup is left open: the bed rocks
		// once.
		Examine();
		CloseMessage("event_script_" + _room + "_type_1");
		CloseMessage("event_script_" + _room + "_type_2");
		Assert.False(Play.mPopupMessage.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("4_10")]
	[InlineData("4_11")]
	public void Room4_10_4_11_HidingUnderTheBedBringsTheDevilIn(string _room)
	{
		// The diary is marked read, so hiding is offered.
		OpenBedroom(_room, _info => _info.SetStringData("Event_4_10_Read_Dairy", "Y"));

		// The wardrobe on the right gives type_7 here, with no choice, because the play event has
		// not started.
		Face("Right");
		Examine();
		CloseMessage(_room == "4_10" ? "event_script_4_10_type_7" : "event_script_4_11_type_7");

		// Choosing to hide under the bed on the left sets the play-event flag and brings the devil
		// in with "first". It also hides the KeyPad.
		Face("Left");
		Examine();
		CloseMessage("event_script_4_2_type_1");
		Choose(0);
		Assert.Equal("Y", Info.GetStringData("Event_4_10_Enable_PlayEvent"));
		Assert.True(mDevil.activeSelf);
		Assert.Equal("first", Ani(mDevil).Triggers.Last());
		Assert.False(Play.mKeyPadObject.activeSelf);

		// After 1.1 seconds the devil is drawn at sorting order 9 and the KeyPad is back. The bed
		// then gives its type_5 message.
		EngineHost.Run(1.1f);
		Assert.Equal(9, mDevil.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.True(Play.mKeyPadObject.activeSelf);
		Examine();
		CloseMessage("event_object_" + _room + "_type_5");
	}

	[Theory]
	[InlineData("4_10")]
	[InlineData("4_11")]
	public void Room4_10_4_11_HiddenInTheWardrobeTheDevilLeavesTheKey(string _room)
	{
		// Both flags are seeded, so the devil is already active when the room opens.
		OpenBedroom(_room, _info =>
		{
			_info.SetStringData("Event_4_10_Read_Dairy", "Y");
			_info.SetStringData("Event_4_10_Enable_PlayEvent", "Y");
		});
		Assert.True(mDevil.activeSelf);
		GameObject heroine = Play.mPlayerObject.GetComponent<csCharacterController>().mPlayerSpriteObject;

		Face("Right");
		Examine();
		Assert.Contains("sound_4_89_Wardrobe2", AudioController.Played);
		CloseMessage("event_script_4_11_type_6");
		// Hiding in the wardrobe hides her sprite, disables the KeyPad collider and plays the
		// devil's "second" trigger.
		Choose(0);
		Assert.False(heroine.activeSelf);
		Assert.False(Play.mKeyPadObject.collider.enabled);
		Assert.Equal("second", Ani(mDevil).Triggers.Last());

		// After 1.6 seconds the devil is gone and she reappears. The read flag resets to "N", and
		// the key shows above her.
		EngineHost.Run(1.6f);
		Assert.False(mDevil.activeSelf);
		Assert.True(heroine.activeSelf);
		Assert.Equal("N", Info.GetStringData("Event_4_10_Read_Dairy"));
		Assert.True(mKey.activeSelf);
		Assert.True(Play.mKeyPadObject.collider.enabled);

		Face("Up");
		Examine();
		CloseMessage("event_script_4_11_type_4");
		// Choice 0 takes the fifth-floor key and hides its object.
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_4_10_fifth_floor_key"));
		Assert.False(mKey.activeSelf);
	}

	// ---- 5_9: the statue right of the heroine's tile (8,7), the ring's place below the statue's.

	[Fact]
	public void Room5_9_TheStatueBreaksOnItsTileThenTheRingWakesTheMonster()
	{
		Open("TileMap_5_9_generated", 8, 7);
		GameObject statue = Map.GetComponent<csEventTileMap_5_9>().mGargoylObject;
		GameObject ring = Map.GetComponent<csEventTileMap_5_9>().mRingObject;
		Assert.False(ring.activeSelf);

		// Holding right for 0.3 seconds against the statue breaks it, with one shake, and reveals
		// the ring.
		Tap("PadRight");
		EngineHost.Run(0.3f);
		Tap("PadRelease");
		Assert.Equal("Y", Info.GetStringData("Event_5_9_gargoyl_Broken"));
		Assert.Equal("brake", Ani(statue).Triggers.Last());
		Assert.Equal(1, Shakes());
		Assert.True(ring.activeSelf);

		EngineHost.Run(1f);
		Face("Down");
		Examine();
		CloseMessage("event_script_5_9_type_1");
		Choose(0);
		Assert.Equal("1", Info.ItemCount("item_5_9_ring"));
		Assert.False(ring.activeSelf);
		CloseMessage("event_script_5_9_type_2");

		// Taking the ring enables the horror girl on the floor's monster controller. After 1.1
		// seconds she is the room's monster, tracking the player object, and the monster BGM
		// plays.
		csEventTileMap_5_MonsterController floor = Map.GetComponent<csEventTileMap_5_MonsterController>();
		Assert.Equal("Monster_HorrorGirlBase", floor.GetCurrentEnableMonster());
		EngineHost.Run(1.1f);
		GameObject monster = Map.GetComponent<csEventTileMap_5_9>().mMonster;
		Assert.Equal("Monster_HorrorGirlBase", monster.name);
		Assert.Same(Play.mPlayerObject, monster.GetComponent<csMonsterDirection>().mPlayerObject);
		Assert.Contains("BGM_monster", AudioController.Played);
	}

	// ---- 2_8: the start's doll room.

	[Fact]
	public void Room2_8_TheCameraShowsTheDollsThenTheGameBegins()
	{
		Open("TileMap_2_8_generated", 4, 23);
		csCharacterController heroine = Play.mPlayerObject.GetComponent<csCharacterController>();
		// At the start she has no control, and the camera follows the room's tracking object.
		Assert.False(heroine.mIsEnable);
		Assert.Same(Map.GetComponent<csEventTileMap_2_8>().mTrackingObject, Play.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject);

		// After 6 seconds control and the camera return to her, and the pad moves her from (4,23)
		// to (4,22).
		EngineHost.Run(6f);
		Assert.True(heroine.mIsEnable);
		Assert.Same(Play.mPlayerObject, Play.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject);
		Assert.Contains("mugunghwa_audio", AudioController.Played);
		Tap("PadUp");
		EngineHost.Run(0.3f);
		Tap("PadRelease");
		EngineHost.Run(1f);
		Assert.Equal(new Vector2(4, 22), heroine.mCurrentIndex);
	}

	// ---- 4_1: the board below the heroine.

	void OpenBoard()
	{
		// Opens 4_1 holding the card and uses it on the board, so both board tests start with the
		// symbol popup open.
		Open("TileMap_4_1_generated", 5, 5, _info => _info.AddItemCount("item_4_2_mathematical_symbol_card", "1"));
		Use("item_4_2_mathematical_symbol_card");
		Assert.True(Play.mSymbolPopup.activeSelf);
	}

	[Fact]
	public void Room4_1_PlusTimesOnTheBoardTradesTheCardForTheHook()
	{
		OpenBoard();
		// Plus then times is the accepted order. It trades the card for the hook, whose enable
		// state reads false.
		Tap("SymbolPlus");
		Tap("SymbolTimes");
		Tap("SymbolDone");

		Assert.Equal("0", Info.ItemCount("item_4_2_mathematical_symbol_card"));
		Assert.Equal("1", Info.ItemCount("item_4_1_long_iron_hook"));
		Assert.False(Info.ItemEnableGetState("item_4_1_long_iron_hook"));
		CloseMessage("event_script_4_1_type_2");
	}

	[Fact]
	public void Room4_1_AWrongAnswerShakesTheScreenAndKeepsTheCard()
	{
		OpenBoard();
		// The reverse order is refused: one shake and the x sound. The card is kept and the popup
		// closes.
		Tap("SymbolTimes");
		Tap("SymbolPlus");
		Tap("SymbolDone");

		Assert.Equal(1, Shakes());
		Assert.Contains("sound_3_24_ui_x", AudioController.Played);
		Assert.Equal("1", Info.ItemCount("item_4_2_mathematical_symbol_card"));
		Assert.False(Play.mSymbolPopup.activeSelf);
	}
}
