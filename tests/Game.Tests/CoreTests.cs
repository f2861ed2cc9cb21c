/*
 * Checks one behaviour of each game manager on a World base class that xUnit builds anew for every
 * test: map links, background music, a countdown label, clamped life and cash counts, and
 * catalogue lookups. Game time moves only through EngineHost.Step and EngineHost.Run, so every
 * assertion follows a known amount of it.
 */
using UnityEngine;
using Xunit;

public class CoreTests : World
{
	[Fact]
	public void MapLinksLeadOnAndBackAndALaterLinkWins()
	{
		csMapLinkedController links = new GameObject("links").AddComponent<csMapLinkedController>();
		// The first query comes after one engine step, so whatever the controller does in its
		// first frame has already run.
		EngineHost.Step();
		csMapLinkedItem there = links.GetNextMapInfo("TileMap_1_1_generated", 0, 6);
		Assert.Equal("TileMap_1_2_generated", there.mLinkedMapName);
		Assert.Equal(new Vector2(9, 5), there.mLinkedPosition);
		Assert.Equal("TileMap_1_1_generated", links.GetNextMapInfo("TileMap_1_2_generated", 10, 5).mLinkedMapName);
		// The key is the map name plus "_0_6", the same x and y the lookup takes. Setting it
		// afterwards replaces the link read earlier for that tile.
		links.SetInfo("TileMap_1_1_generated_0_6", "TileMap_1_3_generated", 2, 2);
		Assert.Equal("TileMap_1_3_generated", links.GetNextMapInfo("TileMap_1_1_generated", 0, 6).mLinkedMapName);
	}

	[Fact]
	public void BgmIsNotRestartedResumesTheLastRequestAndStopsOnDemand()
	{
		csBGMManager bgm = csBGMManager.GetInstance();
		bgm.PlayBGM("BGM_floor_1");
		bgm.PlayBGM("BGM_floor_1");
		// The second request for the track that is already playing adds nothing to Played.
		Assert.Single(AudioController.Played);

		bgm.PauseTimer(1f);
		// During the one-second pause a new request is held back. It starts only once 1.1 s have
		// run.
		bgm.PlayBGM("BGM_floor_2");
		Assert.False(AudioController.IsPlaying("BGM_floor_2"));
		EngineHost.Run(1.1f);
		Assert.True(AudioController.IsPlaying("BGM_floor_2"));

		bgm.CompusionStopBGM();
		Assert.False(AudioController.IsPlaying("BGM_floor_2"));
	}

	public class Listener : MonoBehaviour
	{
		public int mDone;
		public void TimerIsDoneListener() { mDone++; }
	}

	[Fact]
	public void TimerCountsDownToItsListener()
	{
		GameObject timerObject = new GameObject("Timer");
		csTimerUIController timer = timerObject.AddComponent<csTimerUIController>();
		timer.mCountLabel = new GameObject("Count").AddComponent<UILabel>();
		Listener listener = new GameObject("Room").AddComponent<Listener>();

		timer.ShowTimer(3, listener.gameObject);
		Assert.Equal("00:03", timer.mCountLabel.text);
		// A count of 3 shows 00:01 after two seconds; the extra 0.05 s keeps the check clear of
		// the tick. One more second reaches zero, calls the listener once and hides the timer.
		EngineHost.Run(2.05f);
		Assert.Equal("00:01", timer.mCountLabel.text);
		Assert.Equal(0, listener.mDone);
		EngineHost.Run(1f);
		Assert.Equal(1, listener.mDone);
		Assert.False(timerObject.activeSelf);
	}

	[Fact]
	public void LivesStartAtFiveClampAtZeroAndComeBackEveryTenMinutesBelowTheMaximum()
	{
		csHeartInfoManager hearts = csHeartInfoManager.GetInstance();
		Assert.Equal("5", hearts.GetHeartCount());
		EngineHost.Run(601f, 1f);
		Assert.Equal("5", hearts.GetHeartCount());

		// Taking 7 from 5 stops at "0". A full count of 5 gained nothing over 601 s.
		hearts.SubHeartCount("7");
		Assert.Equal("0", hearts.GetHeartCount());
		// 599 s give nothing back; the 600th second restores one life.
		EngineHost.Run(599f, 1f);
		Assert.Equal("0", hearts.GetHeartCount());
		EngineHost.Run(1f, 1f);
		Assert.Equal("1", hearts.GetHeartCount());
		hearts.AddHeartCount("2");
		Assert.Equal("3", hearts.GetHeartCount());
	}

	[Fact]
	public void CashItemsAddSubtractClampedAndDefaultSpeed()
	{
		csCashItemInfoManager cash = csCashItemInfoManager.GetInstance();
		Assert.Equal("0", cash.GetItemCount("CURRENT_PLAYER_ZEM"));
		Assert.Null(cash.SubItemCount("CURRENT_PLAYER_ZEM", "1"));
		Assert.Equal("10", cash.AddItemCount("CURRENT_PLAYER_ZEM", "10"));
		Assert.Equal("13", cash.AddItemCount("CURRENT_PLAYER_ZEM", "3"));
		Assert.Equal("0", cash.SubItemCount("CURRENT_PLAYER_ZEM", "20"));
		Assert.Equal("15", cash.GetCurrentPlayerSpeed());
	}

	[Fact]
	public void TheCatalogueNamesItemsAndTheDollIsMixedFromEitherPiece()
	{
		csItemTableController table = csItemTableController.GetInstance();
		Assert.Equal("item_1_9_key", table.GetItemInfoKey("item_1_9_key").mItemKey);
		Assert.NotNull(table.GetItemInfoKey("item_1_12_rot_chease"));
		Assert.Null(table.GetItemInfoKey("item_unknown"));
		// The mix is found from either ingredient, and each names the other as its partner.
		MixItemInfo fromPiece = table.GetMixItemInfo("item_2_1_doll_piece");
		MixItemInfo fromThread = table.GetMixItemInfo("item_2_7_a_needle_and_thread");
		Assert.Equal("item_2_7_a_needle_and_thread", fromPiece.mMixItemKey);
		Assert.Equal("item_2_1_doll_piece", fromThread.mMixItemKey);
		Assert.Equal("item_2_7_doll", fromThread.mResultItemKey);
		Assert.Null(table.GetMixItemInfo("item_1_9_key"));
	}
}
