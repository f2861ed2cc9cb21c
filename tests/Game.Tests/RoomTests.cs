using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Room puzzles, grouped by room. Each test opens the play scene on the room's map with the
/// objects that the room binds put on it as its map asset would hold them, then plays through the
/// heroine's buttons and the popups.</summary>
public class RoomTests : World
{
	csPlayGameController mPlay;
	csGameInfoController mInfo;
	GameObject mMap;

	/// <summary>The play scene on _map, the heroine at (_x, _y) facing down; _room puts the room's
	/// objects on the map, _game sets the flags and items of the game being played.</summary>
	void Open(string _map, int _x, int _y, Action<GameObject> _room, Action<csGameInfoController> _game = null)
	{
		Scenes.RegisterAll();
		EngineHost.RegisterPrefab(_map, () => { GameObject map = Maps.Build(_map); _room(map); return map; });
		csGameInfoController setup = new GameObject("Setup").AddComponent<csGameInfoController>();
		setup.NewGameData();
		_game?.Invoke(setup);
		setup.SaveData("0", _map, _x.ToString(), _y.ToString());
		setup.LoadData("0");
		EngineHost.LoadScene(PlayScene.Name);
		EngineHost.Run(2f);
		mPlay = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
		mInfo = mPlay.GetComponent<csGameInfoController>();
		mMap = mPlay.mMapContainer;
	}

	/// <summary>No callback of the room failed on the way.</summary>
	public override void Dispose()
	{
		string[] failures = EngineHost.Log.Where(l => l.StartsWith("Exception")).ToArray();
		base.Dispose();
		Assert.Empty(failures);
	}

	static T Put<T>(GameObject _map, int _x, int _y) where T : MonoBehaviour, new()
	{
		GameObject tile = Maps.EventTile(_map, _x, _y);
		tile.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
		return tile.AddComponent<T>();
	}

	static GameObject Sprite(string _name, Transform _parent)
	{
		GameObject go = Ui.Make(_name, _parent);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>();
		return go;
	}

	static void Tap(string _name, int _nth = 0)
	{
		Assert.Null(Ui.Tap(_name, _nth));
		EngineHost.Step();
	}

	void Face(string _direction)
	{
		Tap("Pad" + _direction);
		Tap("PadRelease");
	}

	/// <summary>Reads the shown message (a tap finishes its typing), then a tap goes on to the next
	/// one or closes the popup.</summary>
	void CloseMessage(string _expected)
	{
		EngineHost.Run(0.5f);
		csPopupMessage popup = mPlay.mPopupMessage;
		Assert.True(popup.gameObject.activeSelf, "no message shown");
		UILabel label = popup.mCharMode ? popup.mCharLabel : popup.mMessageLabel;
		if (label.text != popup.mMessageContainer[0])
			Tap("PopupMessage");
		Assert.Equal(_expected, label.text);
		Tap("PopupMessage");
	}

	void Examine()
	{
		Tap("ActionButton");
	}

	void Choose(int _row)
	{
		Assert.True(mPlay.mPopupSelectAction.gameObject.activeSelf, "no choice shown");
		Tap("SelectBtnItem", _row);
	}

	void Use(string _item)
	{
		Tap("InventoryButton");
		Choose(mInfo.GetItemList().IndexOf(_item));
	}

	static Animator Ani(GameObject _object)
	{
		return _object.GetComponent<Animator>();
	}

	int Shakes()
	{
		return Ani(mPlay.mPlayerCamera).Triggers.Count(t => t == "shake");
	}

	// ---- 3_5: the curtain at (5,6), the flower at (8,6), the locked door on the exit (15,7).

	csEventTileMap_3_5 mRoom35;

	void Open35(int _x, Action<csGameInfoController> _game = null)
	{
		Open("TileMap_3_5_generated", _x, 5, _map =>
		{
			mRoom35 = _map.AddComponent<csEventTileMap_3_5>();
			mRoom35.mWindowObject = Sprite("Window", _map.transform);
			csItemHaveEvent door = Maps.Tile(_map, 15, 7).GetComponent<csItemHaveEvent>();
			door.mEventKey = "Event_3_5_Clear";
			door.mEventCurrentInfo = "event_object_lock_door";
			mRoom35.mLockDoorTile = door.gameObject;
			Put<csEvent_3_5_curtain>(_map, 5, 6).mTileController = mRoom35;
			csEvent_3_5_flower flower = Put<csEvent_3_5_flower>(_map, 8, 6);
			flower.mTileController = mRoom35;
			mRoom35.mThroneObject = Sprite("Flower", flower.transform);
		}, _game);
	}

	static void OpenFlower(csGameInfoController _info)
	{
		_info.SetStringData("Event_3_5_Window_Open", "Y");
		_info.SetStringData("Event_3_5_FlowerState", "OPENED");
	}

	[Fact]
	public void Room3_5_TheCurtainOpensTheWindowAndTheLightOpensTheFlower()
	{
		Open35(5);
		Assert.Equal("default", Ani(mRoom35.mThroneObject).Triggers.Last());

		Examine();
		CloseMessage("event_script_3_5_type_5");
		Choose(0);

		Assert.Equal("Y", mInfo.GetStringData("Event_3_5_Window_Open"));
		Assert.Equal("open", Ani(mRoom35.mWindowObject).Triggers.Last());
		Assert.Equal("OPENED", mInfo.GetStringData("Event_3_5_FlowerState"));
		Assert.Equal("open", Ani(mRoom35.mThroneObject).Triggers.Last());

		Examine();
		CloseMessage("event_script_3_5_type_6");
		Assert.False(mPlay.mPopupSelectAction.gameObject.activeSelf);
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

		Use("item_3_3_poison_bottle");
		Assert.Equal("DIE", mInfo.GetStringData("Event_3_5_FlowerState"));
		Assert.Equal("die", Ani(mRoom35.mThroneObject).Triggers.Last());
		Assert.Contains("sound_3_42_poison", AudioController.Played);
		CloseMessage("event_script_3_5_type_12");

		Use("item_3_4_empties");
		Assert.Equal("1", mInfo.ItemCount("item_3_5_honey_bottle"));
		Assert.Equal("0", mInfo.ItemCount("item_3_4_empties"));
		Assert.Equal("UNLOCK", door.mEventState);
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

		Use("item_3_4_empties");
		Assert.Equal("kill", Ani(mRoom35.mThroneObject).Triggers.Last());
		Assert.Contains("sound_1_06_sting", AudioController.Played);
		EngineHost.Run(1.5f);
		Assert.True(mPlay.mGameOverPanel.activeSelf);
	}

	// ---- 4_9: the hammer spot at (5,6), the stones above the room.

	[Fact]
	public void Room4_9_TheHandleBecomesTheHammerAndTheStonesDrop()
	{
		GameObject stones = null, shine = null;
		Open("TileMap_4_9_generated", 5, 5, _map =>
		{
			csEventTileMap_4_9 room = _map.AddComponent<csEventTileMap_4_9>();
			stones = Sprite("Stones", _map.transform);
			Ani(stones).DeclareClip("drop", ("StoneDrop1", 0.2f), ("StoneDrop2", 0.4f), ("StoneDrop3", 0.6f), ("StoneDrop4", 0.8f), ("StoneDrop5", 1f));
			stones.AddComponent<csEvent_4_9_stoneListener>().mTileController = room;
			room.mStoneObject = stones;
			csEvent_4_9_hammer hammer = Put<csEvent_4_9_hammer>(_map, 5, 6);
			hammer.mTileController = room;
			shine = Sprite("Shine", hammer.transform);
			hammer.mShineObject = shine;
			room.mShineObject = shine;
		}, _info => _info.AddItemCount("item_4_4_hammer_handle", "1"));

		Examine();
		CloseMessage("event_script_4_9_type_1");

		Use("item_4_4_hammer_handle");
		Assert.Equal("0", mInfo.ItemCount("item_4_4_hammer_handle"));
		Assert.Equal("1", mInfo.ItemCount("item_4_9_hammer"));
		Assert.False(shine.activeSelf);
		CloseMessage("event_script_4_9_type_2");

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

	void OpenBedroom(string _room, Action<csGameInfoController> _game = null)
	{
		Open("TileMap_" + _room + "_generated", 5, 5, _map =>
		{
			mDevil = Sprite("Devil", _map.transform);
			Ani(mDevil).DeclareClip("first", ("EventChangeSpriteOrder", 0.3f), ("EventAnimationType1", 1f));
			Ani(mDevil).DeclareClip("second", ("EventAnimationType2", 1.5f));
			GameObject keyTile = Maps.EventTile(_map, 5, 4);
			keyTile.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
			mKey = Sprite("Key", keyTile.transform);
			if (_room == "4_10")
			{
				csEventTileMap_4_10 room = _map.AddComponent<csEventTileMap_4_10>();
				room.mDevilObject = mDevil;
				mDevil.AddComponent<csEvent_4_10_devil>().mTileController = room;
				room.mKeyObject = keyTile;
				keyTile.AddComponent<csEvent_4_10_key>().mKeyObject = mKey;
				Put<csEvent_4_10_dairy>(_map, 5, 6);
				Put<csEvent_4_10_underbed>(_map, 4, 5).mTileController = room;
				Put<csEvent_4_10_wardrobe>(_map, 6, 5).mTileController = room;
			}
			else
			{
				csEventTileMap_4_11 room = _map.AddComponent<csEventTileMap_4_11>();
				room.mDevilObject = mDevil;
				mDevil.AddComponent<csEvent_4_11_devil>().mTileController = room;
				room.mKeyObject = keyTile;
				keyTile.AddComponent<csEvent_4_11_key>().mKeyObject = mKey;
				Put<csEvent_4_11_dairy>(_map, 5, 6);
				Put<csEvent_4_11_underbed>(_map, 4, 5).mTileController = room;
				Put<csEvent_4_11_wardrobe>(_map, 6, 5).mTileController = room;
			}
		}, _game);
	}

	[Theory]
	[InlineData("4_10")]
	[InlineData("4_11")]
	public void Room4_10_4_11_TheDiaryRocksTheBedOnce(string _room)
	{
		OpenBedroom(_room);
		Assert.False(mDevil.activeSelf);
		Assert.False(mKey.activeSelf);

		Examine();
		CloseMessage("event_script_" + _room + "_type_1");
		CloseMessage("event_script_" + _room + "_type_2");
		Assert.Equal("Y", mInfo.GetStringData("Event_4_10_Read_Dairy"));
		Assert.Contains("sound_4_86_bed_rocking", AudioController.Played);
		CloseMessage("event_script_4_11_type_3");

		Examine();
		CloseMessage("event_script_" + _room + "_type_1");
		CloseMessage("event_script_" + _room + "_type_2");
		Assert.False(mPlay.mPopupMessage.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("4_10")]
	[InlineData("4_11")]
	public void Room4_10_4_11_HidingUnderTheBedBringsTheDevilIn(string _room)
	{
		OpenBedroom(_room, _info => _info.SetStringData("Event_4_10_Read_Dairy", "Y"));

		Face("Right");
		Examine();
		CloseMessage(_room == "4_10" ? "event_script_4_10_type_7" : "event_script_4_11_type_7");

		Face("Left");
		Examine();
		CloseMessage("event_script_4_2_type_1");
		Choose(0);
		Assert.Equal("Y", mInfo.GetStringData("Event_4_10_Enable_PlayEvent"));
		Assert.True(mDevil.activeSelf);
		Assert.Equal("first", Ani(mDevil).Triggers.Last());
		Assert.False(mPlay.mKeyPadObject.activeSelf);

		EngineHost.Run(1.1f);
		Assert.Equal(9, mDevil.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.True(mPlay.mKeyPadObject.activeSelf);
		Examine();
		CloseMessage("event_object_" + _room + "_type_5");
	}

	[Theory]
	[InlineData("4_10")]
	[InlineData("4_11")]
	public void Room4_10_4_11_HiddenInTheWardrobeTheDevilLeavesTheKey(string _room)
	{
		OpenBedroom(_room, _info =>
		{
			_info.SetStringData("Event_4_10_Read_Dairy", "Y");
			_info.SetStringData("Event_4_10_Enable_PlayEvent", "Y");
		});
		Assert.True(mDevil.activeSelf);
		GameObject heroine = mPlay.mPlayerObject.GetComponent<csCharacterController>().mPlayerSpriteObject;

		Face("Right");
		Examine();
		Assert.Contains("sound_4_89_Wardrobe2", AudioController.Played);
		CloseMessage(_room == "4_10" ? "event_script_4_11_type_5" : "event_script_4_11_type_6");
		Choose(0);
		Assert.False(heroine.activeSelf);
		Assert.False(mPlay.mKeyPadObject.collider.enabled);
		Assert.Equal("second", Ani(mDevil).Triggers.Last());

		EngineHost.Run(1.6f);
		Assert.False(mDevil.activeSelf);
		Assert.True(heroine.activeSelf);
		Assert.Equal("N", mInfo.GetStringData("Event_4_10_Read_Dairy"));
		Assert.True(mKey.activeSelf);
		Assert.True(mPlay.mKeyPadObject.collider.enabled);

		Face("Up");
		Examine();
		CloseMessage("event_script_4_11_type_4");
		Choose(0);
		Assert.Equal("1", mInfo.ItemCount("item_4_10_fifth_floor_key"));
		Assert.False(mKey.activeSelf);
	}

	// ---- 5_9: the statue right of the heroine's tile (8,7), the ring's place below the statue's.

	[Fact]
	public void Room5_9_TheStatueBreaksOnItsTileThenTheRingWakesTheMonster()
	{
		GameObject statue = null, ring = null;
		Open("TileMap_5_9_generated", 8, 7, _map =>
		{
			_map.AddComponent<csEventTileMap_5_MonsterController>();
			csEventTileMap_5_9 room = _map.AddComponent<csEventTileMap_5_9>();
			GameObject statueTile = Maps.Tile(_map, 9, 7);
			statue = Sprite("Gargoyl", _map.transform);
			statue.transform.position = statueTile.transform.position;
			csMoveableObject move = statue.AddComponent<csMoveableObject>();
			move.mCurrentTile = statueTile;
			statueTile.GetComponent<csTileInfo>().mHaveMoveItem = statue;
			csEvent_5_9_gargoyl gargoyl = statue.AddComponent<csEvent_5_9_gargoyl>();
			gargoyl.mMoveableScript = move;
			gargoyl.mTileController = room;
			room.mGargoylObject = statue;
			csEvent_5_9_ring ringEvent = Put<csEvent_5_9_ring>(_map, 9, 8);
			ringEvent.mTileController = room;
			ring = Sprite("Ring", ringEvent.transform);
			room.mRingObject = ring;
		});
		Assert.False(ring.activeSelf);

		Tap("PadRight");
		EngineHost.Run(0.3f);
		Tap("PadRelease");
		Assert.Equal("Y", mInfo.GetStringData("Event_5_9_gargoyl_Broken"));
		Assert.Equal("brake", Ani(statue).Triggers.Last());
		Assert.Equal(1, Shakes());
		Assert.True(ring.activeSelf);

		EngineHost.Run(1f);
		Face("Down");
		Examine();
		CloseMessage("event_script_5_9_type_1");
		Choose(0);
		Assert.Equal("1", mInfo.ItemCount("item_5_9_ring"));
		Assert.False(ring.activeSelf);
		CloseMessage("event_script_5_9_type_2");

		csEventTileMap_5_MonsterController floor = mMap.GetComponent<csEventTileMap_5_MonsterController>();
		Assert.Equal("Monster_HorrorGirlBase", floor.GetCurrentEnableMonster());
		EngineHost.Run(1.1f);
		GameObject monster = mMap.GetComponent<csEventTileMap_5_9>().mMonster;
		Assert.Equal("Monster_HorrorGirlBase", monster.name);
		Assert.Same(mPlay.mPlayerObject, monster.GetComponent<csMonsterDirection>().mPlayerObject);
		Assert.Contains("BGM_monster", AudioController.Played);
	}

	// ---- 2_8: the start's doll room.

	[Fact]
	public void Room2_8_TheCameraShowsTheDollsThenTheGameBegins()
	{
		Open("TileMap_2_8_generated", 4, 23, _map => { });
		csCharacterController heroine = mPlay.mPlayerObject.GetComponent<csCharacterController>();
		Assert.False(heroine.mIsEnable);
		Assert.Same(mMap.GetComponent<csEventTileMap_2_8>().mTrackingObject, mPlay.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject);

		EngineHost.Run(6f);
		Assert.True(heroine.mIsEnable);
		Assert.Same(mPlay.mPlayerObject, mPlay.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject);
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
		Open("TileMap_4_1_generated", 5, 5, _map => Put<csEvent_4_1_board>(_map, 5, 6),
			_info => _info.AddItemCount("item_4_2_mathematical_symbol_card", "1"));
		Use("item_4_2_mathematical_symbol_card");
		Assert.True(mPlay.mSymbolPopup.activeSelf);
	}

	[Fact]
	public void Room4_1_PlusTimesOnTheBoardTradesTheCardForTheHook()
	{
		OpenBoard();
		Tap("SymbolPlus");
		Tap("SymbolTimes");
		Tap("SymbolDone");

		Assert.Equal("0", mInfo.ItemCount("item_4_2_mathematical_symbol_card"));
		Assert.Equal("1", mInfo.ItemCount("item_4_1_long_iron_hook"));
		Assert.False(mInfo.ItemEnableGetState("item_4_1_long_iron_hook"));
		CloseMessage("event_script_4_1_type_2");
	}

	[Fact]
	public void Room4_1_AWrongAnswerShakesTheScreenAndKeepsTheCard()
	{
		OpenBoard();
		Tap("SymbolTimes");
		Tap("SymbolPlus");
		Tap("SymbolDone");

		Assert.Equal(1, Shakes());
		Assert.Contains("sound_3_24_ui_x", AudioController.Played);
		Assert.Equal("1", mInfo.ItemCount("item_4_2_mathematical_symbol_card"));
		Assert.False(mPlay.mSymbolPopup.activeSelf);
	}
}
