/*
 * Plays the title flow end to end with PlayWorld's helpers: a new game, loading a save slot, the
 * ending run back to the title, and lives credited from server time. Each test prepares stored
 * strings or game info and loads a scene. It then advances simulated time with EngineHost.Run,
 * taps controls by name and asserts on the resulting scene, map, tile and saved strings.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using GameHost;
using UnityEngine;
using Xunit;

public class TitleTests : PlayWorld
{
	[Fact]
	public void ANewGameStartsEmptyInTheWardrobeAndGivesControlOnceSheIsOut()
	{
		// An empty CURRENT_GAME and a leftover game-info object marked N are the state the New
		// Game button starts from.
		csPlayerSecure.GetInstance().SetString("CURRENT_GAME", string.Empty);
		new GameObject("old").AddComponent<csGameInfoController>().SetStringData("WhenGameStartNew", "N");
		EngineHost.LoadScene(TitleScene.Name);
		EngineHost.Run(0.5f);
		Tap("NewGameButton");
		// The pad shows once the cover is lifted, but she stays in the wardrobe until it has opened.
		EngineHost.Run(0.6f);
		Tap("PadLeft");
		EngineHost.Run(0.5f);
		Assert.Equal(Maps.TilePosition(8, 4), Heroine.transform.position);
		Tap("PadRelease");
		EngineHost.Run(3f);
		Assert.Equal(PlayScene.Name, EngineHost.CurrentScene);
		Assert.Equal("TileMap_1_1_generated", Play.mCurrentMapString);
		Assert.Contains("open", Play.mMapContainer.GetComponent<csEventTileMap_1_1>().mWardrobeObject.GetComponent<Animator>().Triggers);
		Assert.Equal(new Vector2(8, 5), Tile);
		Assert.True(Heroine.mIsEnable);
		Assert.True(GameObject.Find("KeyPad").collider.enabled);
	}

	[Fact]
	public void TheTitleLoadsASavedSlotAndRefusesAnUnusedOne()
	{
		NewGame();
		Info.SetStringData("Event_test_flag", "Y");
		Info.AddItemCount("item_1_9_key", "2");
		// Slot 2 is saved at tile (5,6) of map 1_3. List entry 2 loads it, while entry 0 has no
		// save and leaves the title scene in place.
		Info.SaveData("2", "TileMap_1_3_generated", "5", "6");
		Application.LoadLevel(TitleScene.Name);
		EngineHost.Run(0.5f);

		Tap("TitleLoadButton");
		EngineHost.Run(1f);
		Tap("LoadListItem", 0);
		EngineHost.Run(0.5f);
		Assert.Equal(TitleScene.Name, EngineHost.CurrentScene);

		Tap("LoadListItem", 2);
		EngineHost.Run(2f);
		Assert.Equal(PlayScene.Name, EngineHost.CurrentScene);
		Assert.Equal("TileMap_1_3_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(5, 6), Tile);
		Assert.Equal("Y", Info.GetStringData("Event_test_flag"));
		Assert.Equal("2", Info.ItemCount("item_1_9_key"));
	}

	[Fact]
	public void TheEndingFrom8_3sTilePlaysThroughItsRoomsToTheTitleInEndingMode()
	{
		// The true ending's flags are set; the way out of 8_3 begins at (5,10).
		Open("TileMap_8_3_generated", 5, 9, _info =>
		{
			_info.SetStringData("Event_Ending_TrueType1", "Y");
			_info.SetStringData("Event_Ending_TrueType2", "Y");
		});
		Walk("Down", 1);
		Assert.Equal(LO.SysString("sys_event_script_type_1"), Play.mBlackCoverUnderUI.mLabelObject.GetComponent<UILabel>().text);

		List<string> maps = new List<string>();
		List<string> speakers = new List<string>();
		// Up to 400 half-second steps, 200 simulated seconds, run while the play scene lasts. Maps
		// are kept in first-visit order, and speakers only when the popup is in character mode.
		for (int i = 0; i < 400 && EngineHost.CurrentScene == PlayScene.Name; i++)
		{
			if (!maps.Contains(Play.mCurrentMapString))
				maps.Add(Play.mCurrentMapString);
			EngineHost.Run(0.5f);
			if (GameObject.Find("PopupMessage") != null && Play.mPopupMessage.mCharMode && !speakers.Contains(Play.mPopupMessage.mCharName.text))
				speakers.Add(Play.mPopupMessage.mCharName.text);
			// Unlike Tap, the result is ignored here, so a step with no popup to advance does not
			// fail the test.
			Ui.Tap("PopupMessage");
		}
		EngineHost.Run(0.5f);
		Assert.Equal(new[] { "TileMap_8_3_generated", "TileMap_8_1_generated", "TileMap_8_4_generated", "TileMap_9_2_generated" }, maps);
		Assert.Equal(new[] { "Dorocy", "Father", "Mother", "Maid" }, speakers);
		Assert.Equal(TitleScene.Name, EngineHost.CurrentScene);
		Assert.Equal("Y", csPlayerSecure.GetInstance().GetString("Event_Ending_Type_Done_Normal"));
		Assert.Equal("Y", csPlayerSecure.GetInstance().GetString("Event_Ending_Type_Done_Real"));
		Assert.NotNull(GameObject.Find("EndingLabel"));
		Assert.Equal(string.Empty, csPlayerSecure.GetInstance().GetString("IS_ENDING_MAIN_MODE"));
	}

	[Fact]
	public void TheServerTimeCreditsTheLivesEarnedWhileAway()
	{
		// Binding port 0 on loopback lets the system choose a free port, which is read and
		// released for TimerServer to listen on.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = TimerServer.Start(port);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
		try
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			// The stored server time is 1250 seconds in the past, and hearts are cut to 1, so the
			// title must credit lives for that time.
			csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer", (now - 1250).ToString());
			csHeartInfoManager hearts = csHeartInfoManager.GetInstance();
			hearts.SubHeartCount("4");

			EngineHost.LoadScene(TitleScene.Name);
			// Frames are stepped with short real sleeps, up to 100 times, until the heart count
			// leaves 1.
			for (int i = 0; i < 100 && hearts.GetHeartCount() == "1"; i++)
			{
				EngineHost.Step();
				System.Threading.Thread.Sleep(20);
			}
			Assert.Equal("3", hearts.GetHeartCount());
			Assert.InRange(int.Parse(hearts.GetChargeCount()), 540, 552);
		}
		finally
		{
			// Closing in finally frees the port even when an assertion fails.
			server.Close();
		}
	}
}
