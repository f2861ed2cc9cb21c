using GameHost;
using UnityEngine;
using Xunit;

public class PlayTests : PlayWorld
{
	public class RoomRecorder : MonoBehaviour
	{
		public int mSettingDone;
		public void SettingDoneListener() { mSettingDone++; }
	}

	[Fact]
	public void ThePadWalksTileByTileAndABlockedTileStopsHer()
	{
		NewGame();
		Assert.Equal(new Vector2(8, 5), Tile);
		Walk("Up", 1);
		Assert.Equal(new Vector2(8, 5), Tile);
		Walk("Left", 2);
		Assert.Equal(new Vector2(6, 5), Tile);
		Assert.Equal(Maps.TilePosition(6, 5), Heroine.transform.position);
	}

	[Fact]
	public void ALockedDoorSpeaksTheKeyOpensItAndTheExitLeadsToTheLinkedMap()
	{
		EngineHost.RegisterPrefab("TileMap_1_2_generated", () =>
		{
			GameObject map = Maps.Build("TileMap_1_2_generated");
			map.AddComponent<RoomRecorder>();
			return map;
		});
		NewGame();
		GameObject door = Maps.Tile(Play.mMapContainer, 0, 6);
		csItemHaveEvent doorEvent = door.GetComponent<csItemHaveEvent>();
		doorEvent.mEventKey = "Event_1_2_break";
		doorEvent.mEventCurrentInfo = "event_door_locked";
		door.AddComponent<csEvent_1_2_lockdoor>();
		EngineHost.Step();
		Assert.Equal("LOCK", doorEvent.mEventState);

		Walk("Down", 1);
		Walk("Left", 8);
		Assert.Equal(new Vector2(1, 6), Tile);
		Assert.Equal("event_door_locked", MessageText);
		Assert.Contains("sound_0_19_door_lock_already", AudioController.Played);
		CloseMessages();
		Assert.Equal("TileMap_1_1_generated", Play.mCurrentMapString);

		Info.AddItemCount("item_1_9_key", "1");
		Tap("InventoryButton");
		Tap("SelectBtnItem", 0);
		Assert.Equal("UNLOCK", doorEvent.mEventState);
		Assert.Equal("0", Info.ItemCount("item_1_9_key"));

		Walk("Left", 1);
		EngineHost.Run(2f);
		Assert.Equal("TileMap_1_2_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(9, 5), Tile);
		Assert.Equal(1, Play.mMapContainer.GetComponent<RoomRecorder>().mSettingDone);
		Assert.True(GameObject.Find("KeyPad").collider.enabled);
	}

	[Fact]
	public void TheMirrorSpeaksThenStaysBroken()
	{
		NewGame();
		Walk("Left", 3);
		Walk("Up", 1);
		Face("Up");
		Tap("ActionButton");
		EngineHost.Run(1f);
		Assert.Equal("event_object_dust_in_mirror", MessageText);
		Assert.Null(GameObject.Find("KeyPad"));
		CloseMessages();
		Assert.Equal("Y", Info.GetStringData("Event_1_1_mirror_state"));
		Assert.Contains("sound_1_07_broken_mirror", AudioController.Played);
		Tap("ActionButton");
		EngineHost.Run(1f);
		Assert.Equal("event_object_broken_mirror", MessageText);
	}

	[Fact]
	public void TheDollPiecesCombineAndAnItemAloneIsDescribed()
	{
		NewGame();
		Info.AddItemCount("item_2_1_doll_piece", "1");
		Info.AddItemCount("item_2_7_a_needle_and_thread", "1");
		Info.AddItemCount("item_1_9_key", "1");
		Tap("InventoryButton");
		Assert.Equal(3, Play.mPopupSelectAction.mItemContainer.Count);
		Tap("SelectBtnItem", Info.GetItemList().IndexOf("item_2_7_a_needle_and_thread"));
		Assert.Equal("1", Info.ItemCount("item_2_7_doll"));
		Assert.Equal("0", Info.ItemCount("item_2_1_doll_piece"));
		Assert.Equal("item_2_7_doll_mix_item", MessageText);
		CloseMessages();

		Tap("InventoryButton");
		Tap("SelectBtnItem", Info.GetItemList().IndexOf("item_1_9_key"));
		Assert.Equal("item_1_9_key_desc", MessageText);
	}

	[Fact]
	public void SheMovesABlockByWalkingIntoIt()
	{
		NewGame();
		GameObject tile = Maps.Tile(Play.mMapContainer, 6, 5);
		GameObject block = new GameObject("Block");
		block.transform.parent = Play.mMapContainer.transform;
		block.transform.position = tile.transform.position;
		csMoveableObject moveable = block.AddComponent<csMoveableObject>();
		moveable.mCurrentTile = tile;
		tile.GetComponent<csTileInfo>().mHaveMoveItem = block;

		Walk("Left", 2);
		EngineHost.Run(2f);
		Assert.Equal(new Vector2(6, 5), Tile);
		Assert.Equal(new Vector2(5, 5), moveable.mCurrentIndex);
		Assert.Equal(Maps.TilePosition(5, 5), block.transform.position);
		Assert.Same(block, Maps.Tile(Play.mMapContainer, 5, 5).GetComponent<csTileInfo>().mHaveMoveItem);
	}

	[Fact]
	public void TheSaveMarkerSavesAndTheMenuLoadsTheSlotBack()
	{
		NewGame();
		Walk("Right", 2);
		Walk("Up", 1);
		Face("Up");
		Info.SetStringData("Event_test_flag", "before");
		Tap("ActionButton");
		EngineHost.Run(1f);
		Tap("LoadListItem", 3);
		Assert.Null(GameObject.Find("PopupSaveLoad"));

		Info.SetStringData("Event_test_flag", "after");
		Walk("Down", 2);
		Tap("LoadButton");
		EngineHost.Run(1f);
		Assert.Equal("File 4", Play.mSaveLoadController.mGridObject.transform.GetChild(3).GetComponent<csSaveLoadItem>().mTitleLabel.text);
		Tap("LoadListItem", 3);
		EngineHost.Run(2f);
		Assert.Equal(new Vector2(10, 4), Tile);
		Assert.Equal("before", Info.GetStringData("Event_test_flag"));
	}

	[Fact]
	public void TheDeadlyDoorKillsHerAndARetryCostsOneLife()
	{
		NewGame();
		Walk("Right", 4);
		Walk("Up", 1);
		Face("Up");
		Tap("ActionButton");
		EngineHost.Run(3f);
		Assert.Contains("die_PIERCE", Heroine.mPlayerAnimator.Triggers);
		Assert.NotNull(GameObject.Find("GameOverPanel"));
		Assert.Equal("5", csHeartInfoManager.GetInstance().GetHeartCount());

		Tap("RetryButton");
		EngineHost.Run(2f);
		Assert.Equal("4", csHeartInfoManager.GetInstance().GetHeartCount());
		Assert.Null(GameObject.Find("GameOverPanel"));
		Assert.Equal("TileMap_1_1_generated", Play.mCurrentMapString);
		Walk("Down", 1);
		Assert.Equal(new Vector2(8, 5), Tile);

		csHeartInfoManager.GetInstance().SubHeartCount("4");
		Play.ShowGameOverPanel();
		Tap("RetryButton");
		Assert.Equal("No lives left.", Play.mGameOverLabel.text);
		Assert.NotNull(GameObject.Find("GameOverPanel"));
		Tap("TitleButton");
		Assert.Equal(TitleScene.Name, EngineHost.CurrentScene);
	}

	[Fact]
	public void TheBookOpensWithItsKeyShowsItsStoryPagesAndAChoiceReachesTheRoomObject()
	{
		NewGame();
		GameObject bookTile = Maps.EventTile(Play.mMapContainer, 9, 3);
		bookTile.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
		bookTile.AddComponent<csEvent_3_7_book>();
		Walk("Right", 1);
		Walk("Up", 1);
		Face("Up");

		Info.AddItemCount("item_3_10_small_key", "1");
		Tap("InventoryButton");
		Tap("SelectBtnItem", 0);
		Assert.Equal("Y", Info.GetStringData("Event_3_7_BookOpened"));
		Assert.Equal("event_script_3_7_type_3", Play.mStoryPopup.mMessageContainer[0]);
		for (int page = 0; page < 20 && GameObject.Find("PopupStory") != null; page++)
		{
			Tap("PopupStory");
			EngineHost.Run(0.5f);
		}
		Assert.Contains("sound_0_20_hint_diary", AudioController.Played);
		Assert.Equal("event_script_3_7_type_2", MessageText);
		CloseMessages();

		Tap("SelectBtnItem", 0);
		EngineHost.Run(0.5f);
		Assert.Equal("1", Info.ItemCount("item_3_7_music_box_clockwork"));
		Assert.False(Info.ItemEnableGetState("item_3_7_music_box_clockwork"));
	}

	public class ConversationListener : MonoBehaviour
	{
		public string mTag;
		public void MessagePopupCloseTag(string _tag) { mTag = _tag; }
	}

	[Fact]
	public void AConversationShowsEachSpeakersNameAndPortraitThenAnswersItsTag()
	{
		NewGame();
		ConversationListener listener = new GameObject("Listener").AddComponent<ConversationListener>();
		System.Collections.Generic.List<ConversationData> lines = new System.Collections.Generic.List<ConversationData>();
		lines.Add(new ConversationData { mUserType = "DOROCY_FRIGHT", mMessage = "first" });
		lines.Add(new ConversationData { mUserType = "DEVIL", mMessage = "second" });
		Play.ShowCharacterUserMessagePopup(lines, listener.gameObject, "CONV");
		EngineHost.Run(1f);
		Assert.Equal("Dorocy", Play.mPopupMessage.mCharName.text);
		Assert.Equal("ui_gameplay_dorosi_fright", Play.mPopupMessage.mCharSprite.spriteName);
		Assert.Equal("first", Play.mPopupMessage.mCharLabel.text);
		Tap("PopupMessage");
		EngineHost.Run(1f);
		Assert.Equal("Devil", Play.mPopupMessage.mCharName.text);
		Assert.Equal("second", Play.mPopupMessage.mCharLabel.text);
		Tap("PopupMessage");
		Assert.Equal("CONV", listener.mTag);
		Assert.NotNull(GameObject.Find("KeyPad"));
	}
}
