using UnityEngine;
using Xunit;

public class CoreTests : World
{
	[Fact]
	public void MapLinksLeadOnAndBackAndALaterLinkWins()
	{
		csMapLinkedController links = new GameObject("links").AddComponent<csMapLinkedController>();
		EngineHost.Step();
		csMapLinkedItem there = links.GetNextMapInfo("TileMap_1_1_generated", 0, 6);
		Assert.Equal("TileMap_1_2_generated", there.mLinkedMapName);
		Assert.Equal(new Vector2(9, 5), there.mLinkedPosition);
		Assert.Equal("TileMap_1_1_generated", links.GetNextMapInfo("TileMap_1_2_generated", 10, 5).mLinkedMapName);
		links.SetInfo("TileMap_1_1_generated_0_6", "TileMap_1_3_generated", 2, 2);
		Assert.Equal("TileMap_1_3_generated", links.GetNextMapInfo("TileMap_1_1_generated", 0, 6).mLinkedMapName);
	}

	[Fact]
	public void BgmIsNotRestartedResumesTheLastRequestAndStopsOnDemand()
	{
		csBGMManager bgm = csBGMManager.GetInstance();
		bgm.PlayBGM("BGM_floor_1");
		bgm.PlayBGM("BGM_floor_1");
		Assert.Single(AudioController.Played);

		bgm.PauseTimer(1f);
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
		EngineHost.Run(2.05f);
		Assert.Equal("00:01", timer.mCountLabel.text);
		Assert.Equal(0, listener.mDone);
		EngineHost.Run(1f);
		Assert.Equal(1, listener.mDone);
		Assert.False(timerObject.activeSelf);
	}
}
