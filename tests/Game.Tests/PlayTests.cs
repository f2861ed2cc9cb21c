/*
 * Plays the main scene end to end through PlayWorld's helpers. Each test starts a new game or
 * opens one map at a tile, then drives the heroine with pad, button and item taps. It advances
 * simulated time with EngineHost.Run and checks her tile, the game-info flags and item counts, the
 * message shown and the sounds played. Tile asserts follow Walk without a Run, so a step finishes
 * inside Walk. Map changes, popups and animations need an explicit Run before they are checked.
 */
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>
/// Scene access (Play, Info, Heroine, Tile, Maps) and the input helpers come from PlayWorld.
/// </summary>
public class PlayTests : PlayWorld
{
	[Fact]
	public void ThePadWalksTileByTileAndABlockedTileStopsHer()
	{
		NewGame();
		// A new game puts her on (8,5). The tile above is blocked, so one step up leaves her
		// there.
		Assert.Equal(new Vector2(8, 5), Tile);
		Walk("Up", 1);
		Assert.Equal(new Vector2(8, 5), Tile);
		Walk("Left", 2);
		Assert.Equal(new Vector2(6, 5), Tile);
		// After a walk her transform sits exactly on the tile's world position, not between tiles.
		Assert.Equal(Maps.TilePosition(6, 5), Heroine.transform.position);
	}

	[Fact]
	public void ALockedDoorSpeaksTheKeyOpensItAndTheExitLeadsToTheLinkedMap()
	{
		// 1_2's door to 1_13, from the tile below it.
		Open("TileMap_1_2_generated", 5, 4);
		// The door is the tile above her, (5,3). Its event starts in LOCK.
		csItemHaveEvent doorEvent = Maps.Tile(Play.mMapContainer, 5, 3).GetComponent<csItemHaveEvent>();
		Assert.Equal("LOCK", doorEvent.mEventState);

		// Walking into a locked door neither moves her nor changes the map. It shows the lock
		// message and plays the lock sound instead.
		Walk("Up", 1);
		Assert.Equal(new Vector2(5, 4), Tile);
		Assert.Equal("event_object_lock_door", MessageText);
		Assert.Contains("sound_0_19_door_lock_already", AudioController.Played);
		CloseMessages();
		Assert.Equal("TileMap_1_2_generated", Play.mCurrentMapString);

		// The key is given straight into the inventory. Using it on the door consumes it, so the
		// string count drops from "1" to "0".
		Info.AddItemCount("item_1_9_key", "1");
		Use("item_1_9_key");
		Assert.Equal("UNLOCK", doorEvent.mEventState);
		Assert.Equal("0", Info.ItemCount("item_1_9_key"));

		// With the door unlocked, the same step starts the map change. Run(2f) gives the
		// transition time to finish before the new map and arrival tile (1,9) are checked.
		Walk("Up", 1);
		EngineHost.Run(2f);
		Assert.Equal("TileMap_1_13_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(1, 9), Tile);
		// Input must come back after the change: the KeyPad's collider is enabled again.
		Assert.True(GameObject.Find("KeyPad").collider.enabled);
	}

	[Fact]
	public void TheMirrorSpeaksThenStaysBroken()
	{
		NewGame();
		// From (8,5), left 3 and up 1 reach (5,4), below the mirror.
		Walk("Left", 3);
		Walk("Up", 1);
		Face("Up");
		Tap("ActionButton");
		EngineHost.Run(1f);
		Assert.Equal("event_object_dust_in_mirror", MessageText);
		// GameObject.Find only returns active objects, so a null here means the KeyPad is hidden
		// while the message is up.
		Assert.Null(GameObject.Find("KeyPad"));
		CloseMessages();
		// Closing the first message stores "Y" in the mirror's state. The next look therefore
		// gives the broken-mirror message instead of the dust one.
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
		// Three different items give three entries in the select popup.
		Assert.Equal(3, Play.mPopupSelectAction.mItemContainer.Count);
		// SelectBtnItem is chosen by its index in Info.GetItemList(). Picking the needle while the
		// doll piece is held combines them into item_2_7_doll and uses up the piece.
		Tap("SelectBtnItem", Info.GetItemList().IndexOf("item_2_7_a_needle_and_thread"));
		Assert.Equal("1", Info.ItemCount("item_2_7_doll"));
		Assert.Equal("0", Info.ItemCount("item_2_1_doll_piece"));
		Assert.Equal("item_2_7_doll_mix_item", MessageText);
		CloseMessages();

		Tap("InventoryButton");
		// An item with no partner held, here the key, only shows its description.
		Tap("SelectBtnItem", Info.GetItemList().IndexOf("item_1_9_key"));
		Assert.Equal("item_1_9_key_desc", MessageText);
	}

	[Fact]
	public void PushedIntoOrderOnRow7The2_6BlocksOpenTheDoor()
	{
		// She comes in from 2_2 at (19,7); the blocks 6 and 7 wait below row 7 at (13,8) and (15,8).
		Open("TileMap_2_6_generated", 19, 7);
		csEventTileMap_2_6 room = Play.mMapContainer.GetComponent<csEventTileMap_2_6>();
		csMoveableObject block7 = room.mMoveableObject7.GetComponent<csMoveableObject>();
		// Down 2 to (19,9) and left 4 to (15,9). The step up then pushes block 7 from (15,8) to
		// (15,7), and she takes (15,8).
		Walk("Down", 2);
		Walk("Left", 4);
		Walk("Up", 1);
		Assert.Equal(new Vector2(15, 8), Tile);
		Assert.Equal(new Vector2(15, 7), block7.mCurrentIndex);
		Assert.Equal(Maps.TilePosition(15, 7), room.mMoveableObject7.transform.position);
		// The pushed block's index, its transform and the target tile's mHaveMoveItem must all
		// agree.
		Assert.Same(room.mMoveableObject7, Maps.Tile(Play.mMapContainer, 15, 7).GetComponent<csTileInfo>().mHaveMoveItem);
		// One block on row 7 is not enough, so the door stays locked.
		Assert.Equal("LOCK", room.mDoorObject.GetComponent<csItemHaveEvent>().mEventState);

		// Down to (15,9), left to (13,9), then up pushes block 6 from (13,8) to (13,7). Both
		// blocks are now on row 7, which sets the clear flag and unlocks the door.
		Walk("Down", 1);
		Walk("Left", 2);
		Walk("Up", 1);
		Assert.Equal("Y", Info.GetStringData("Event_2_6_Clear"));
		Assert.Contains("sound_0_17_door_lock_open", AudioController.Played);
		Assert.Equal("UNLOCK", room.mDoorObject.GetComponent<csItemHaveEvent>().mEventState);
	}

	[Fact]
	public void OnIceThePushGoesTheWayOfTheSlideAndARefusedPushEndsIt()
	{
		// One tap up slides her from (13,11) into the block at (13,8), which she drives to the wall.
		Open("TileMap_2_6_generated", 13, 11);
		csMoveableObject block6 = Play.mMapContainer.GetComponent<csEventTileMap_2_6>().mMoveableObject6.GetComponent<csMoveableObject>();
		// Sliding mode is switched on directly, so one press keeps her moving until something
		// stops her.
		Heroine.mIsSlidingMode = true;
		Tap("PadUp");
		Tap("PadRelease");
		EngineHost.Run(15f);
		// Trace: she slides up from (13,11), meets the block at (13,8) and drives it to (13,1) by
		// the wall. She stops right behind it on (13,2).
		Assert.Equal(new Vector2(13, 1), block6.mCurrentIndex);
		Assert.Equal(new Vector2(13, 2), Tile);

		Tap("PadLeft");
		Tap("PadRelease");
		EngineHost.Run(1f);
		// The wall refuses the push, which ends the slide, so a new press moves her left again.
		Assert.True(Tile.x < 13);
	}

	[Fact]
	public void TheSaveMarkerSavesAndTheMenuLoadsTheSlotBack()
	{
		NewGame();
		// From (8,5), right 2 and up 1 reach (10,4), below the save marker.
		Walk("Right", 2);
		Walk("Up", 1);
		Face("Up");
		// The flag is set just before saving so the load can be seen to restore it.
		Info.SetStringData("Event_test_flag", "before");
		Tap("ActionButton");
		EngineHost.Run(1f);
		// Index 3 is the fourth slot, titled "File 4" in the load list below. Picking it saves and
		// closes the save popup.
		Tap("LoadListItem", 3);
		Assert.Null(GameObject.Find("PopupSaveLoad"));

		// The flag and her tile both change after the save. A correct load must undo both.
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
		// From (8,5), right 4 and up 1 reach (12,4), below the deadly door.
		Walk("Right", 4);
		Walk("Up", 1);
		Face("Up");
		Tap("ActionButton");
		EngineHost.Run(3f);
		Assert.Contains("die_PIERCE", Heroine.mPlayerAnimator.Triggers);
		Assert.NotNull(GameObject.Find("GameOverPanel"));
		// Hearts are counted as strings. Dying alone does not spend one: the count is still "5".
		Assert.Equal("5", csHeartInfoManager.GetInstance().GetHeartCount());

		// Retry spends one heart, going from "5" to "4", and restarts on 1_1. One step down then
		// lands on the start tile (8,5).
		Tap("RetryButton");
		EngineHost.Run(2f);
		Assert.Equal("4", csHeartInfoManager.GetInstance().GetHeartCount());
		Assert.Null(GameObject.Find("GameOverPanel"));
		Assert.Equal("TileMap_1_1_generated", Play.mCurrentMapString);
		Walk("Down", 1);
		Assert.Equal(new Vector2(8, 5), Tile);

		// Subtracting "4" leaves none. Retry is then refused: the panel stays up with the no-lives
		// label, and only the title button leaves.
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
		// 3_7's book (6,8); its key has no giver in this source, so the game holds it.
		Open("TileMap_3_7_generated", 6, 9, _info => _info.AddItemCount("item_3_10_small_key", "1"));
		// She stands on (6,9) below the book.
		Face("Up");
		Use("item_3_10_small_key");
		Assert.Equal("Y", Info.GetStringData("Event_3_7_BookOpened"));
		Assert.Equal("event_script_3_7_type_3", Play.mStoryPopup.mMessageContainer[0]);
		// Tapping stops when the story popup closes or after 20 pages. A popup that never closes
		// then fails the asserts below instead of looping forever.
		for (int page = 0; page < 20 && GameObject.Find("PopupStory") != null; page++)
		{
			Tap("PopupStory");
			EngineHost.Run(0.5f);
		}
		Assert.Contains("sound_0_20_hint_diary", AudioController.Played);
		Assert.Equal("event_script_3_7_type_2", MessageText);
		CloseMessages();

		// Choice 0 in the select popup gives the clockwork. It arrives with its enable state
		// reading false.
		Tap("SelectBtnItem", 0);
		EngineHost.Run(0.5f);
		Assert.Equal("1", Info.ItemCount("item_3_7_music_box_clockwork"));
		Assert.False(Info.ItemEnableGetState("item_3_7_music_box_clockwork"));
	}
}
