/*
 * Plays monster scenes end to end on the PlayWorld base. Open starts the play scene on a map and
 * tile with given flags, then caches the play controller and heroine. Helpers step the engine
 * until a named monster appears or a door leads to the next map. The tests then check where
 * monsters stand, whom they chase, when she is caught, and how the game over panel, retry, lives
 * and cut-scene maps follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Monsters through the start's play scene and rooms.</summary>
public class MonsterTests : PlayWorld
{
	/// <summary>
	/// Set by Open from the base's Play and Heroine. They are valid only after Open has run.
	/// </summary>
	private csPlayGameController mPlay;
	private csCharacterController mHeroine;

	/// <summary>The play scene opened on _map at (_x, _y) in a game holding the flags, run past the
	/// fade in (the room has had SettingDoneListener).</summary>
	private void Open(string _map, int _x, int _y, params string[] _flags)
	{
		// Flags come as key and value pairs, even index then odd index, so they must come in
		// pairs.
		Open(_map, _x, _y, _info =>
		{
			for (int i = 0; i < _flags.Length; i += 2)
				_info.SetStringData(_flags[i], _flags[i + 1]);
		}, 0.7f);
		mPlay = Play;
		mHeroine = Heroine;
	}

	private static List<GameObject> Monsters(string _name)
	{
		// Only active objects with exactly this name count, so hidden or destroyed monsters are
		// left out.
		return EngineHost.Objects.Where(o => o.name == _name && o.activeInHierarchy).ToList();
	}

	/// <summary>Steps until the monster comes: in that frame it stands where it was put.</summary>
	private static GameObject WaitFor(string _name)
	{
		// At most 100 steps. Single then throws if no monster, or more than one, has appeared.
		for (int i = 0; i < 100 && Monsters(_name).Count == 0; i++)
			EngineHost.Step();
		return Monsters(_name).Single();
	}

	/// <summary>Steps through a door until the next map has faded in and shows the pad again.</summary>
	private void WaitForMap(string _map)
	{
		// Both the map name and the visible key pad must hold. The assert after the loop reports a
		// door that never led on within 100 steps.
		for (int i = 0; i < 100 && !(mPlay.mCurrentMapString == _map && mPlay.mKeyPadObject.activeSelf); i++)
			EngineHost.Step();
		Assert.Equal(_map, mPlay.mCurrentMapString);
	}

	private Vector2 TileAt(int _x, int _y)
	{
		// World position of the tile at this index on the current map, compared with monster
		// positions.
		return mPlay.mMapContainer.GetComponent<csTileController>().GetGameObjectIndex(_x, _y).transform.position;
	}

	[Fact]
	public void AChaserGoesRoundTheWallToTheHeroineAndTheGameOverPanelFollows()
	{
		Open("TileMap_5_12_generated", 12, 9, "Event_5_12_isMonster_Wait", "Y");
		// The tree and its flowers stand on row 11 between her and the plant.
		mPlay.mMapContainer.SendMessage("ReceiveEventMessage", "CreateMonster");
		GameObject plant = WaitFor("Monster_plants_Base");
		csMonsterNav nav = plant.GetComponent<csMonsterNav>();
		Assert.Equal(TileAt(12, 13), (Vector2)plant.transform.position);

		float start = Time.time;
		float caught = -1f;
		HashSet<csTileInfo> walked = new HashSet<csTileInfo>();
		// Steps up to 20 s of game time, or until the game over panel shows.
		while (Time.time - start < 20f && !mPlay.mGameOverPanel.activeSelf)
		{
			EngineHost.Step();
			if (nav.mCurrentTile != null)
				walked.Add(nav.mCurrentTile.GetComponent<csTileInfo>());
			// Records the first moment she is disabled, as seconds since the start.
			if (caught < 0f && !mHeroine.mIsEnable)
				caught = Time.time - start;
		}

		// Every tile walked must be passable, and at least one lies in column 9 or 15, at the ends
		// of the wall.
		Assert.All(walked, _tile => Assert.True(_tile.mEnableMove));
		Assert.Contains(walked, _tile => _tile.mTileIndexX == 9 || _tile.mTileIndexX == 15);
		// Ten tiles round the wall at 1 a second, not the four straight through it.
		Assert.InRange(caught, 8.5f, 11f);
		Assert.Contains("die_DOWN", mHeroine.mPlayerSpriteObject.GetComponent<Animator>().Triggers);
		Assert.True(mPlay.mGameOverPanel.activeSelf);
		Assert.False(mPlay.mKeyPadObject.activeSelf);
	}

	[Fact]
	public void The5_3RabbitSceneShowsThe5_10CutSceneAndBringsHerBackWhereSheLeft()
	{
		Open("TileMap_5_3_generated", 14, 8, "Event_Floor_5_CurrentMonster", "MonsterRabbitBase");
		GameObject rabbit = WaitFor("MonsterRabbitBase");
		Assert.Equal(TileAt(14, 8), (Vector2)rabbit.transform.position);

		// After 3.7 s the rabbit stands on (12,5) facing left, and she has not died.
		EngineHost.Run(3.7f);
		Assert.Equal(TileAt(12, 5), (Vector2)rabbit.transform.position);
		Assert.Contains("left", rabbit.GetComponent<csMonsterNavAni>().mAnimator.Triggers);
		Assert.DoesNotContain(mHeroine.mPlayerSpriteObject.GetComponent<Animator>().Triggers, _t => _t.StartsWith("die"));

		// FIRSTMOVE_MONSTER: the cover, the vines take the rabbit, then the cut-scene map.
		EngineHost.Run(1.5f);
		Assert.Contains("sound_5_29_vine_rabbit", AudioController.Played);
		// The rabbit now tests false, as a destroyed object does.
		Assert.False(rabbit);
		EngineHost.Run(2.5f);
		Assert.Equal("TileMap_5_10_generated", mPlay.mCurrentMapString);
		Assert.Equal("", Info.GetStringData("Event_Floor_5_CurrentMonster"));
		GameObject devil = mPlay.mMapContainer.GetComponent<csEventTileMap_5_10>().mDevilObject;
		Animator devilAnimator = Ani(devil);
		Assert.Same(devil, mPlay.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject);

		// Her walks, each of several tiles, end where each conversation begins.
		List<Vector2> talks = new List<Vector2>();
		// At most 1200 steps, while the cut-scene map lasts. Ui.Tap gives null when the tap lands,
		// as the pad asserts show, so each tapped popup records her index whenever it has changed.
		for (int i = 0; i < 1200 && mPlay.mCurrentMapString == "TileMap_5_10_generated"; i++)
		{
			EngineHost.Step();
			if (Ui.Tap("PopupMessage") == null && (talks.Count == 0 || talks[talks.Count - 1] != mHeroine.mCurrentIndex))
				talks.Add(mHeroine.mCurrentIndex);
		}
		// Two conversations, first at (8,8) and then at (6,6).
		Assert.Equal(new[] { new Vector2(8, 8), new Vector2(6, 6) }, talks);
		Assert.Equal(new[] { "first", "second" }, devilAnimator.Triggers.Where(_t => _t != "default"));
		Assert.Equal("N", Info.GetStringData("Event_5_10_AnimationMode"));

		// One more second returns her to 5_3 on (14,8), where she left, with that map's first
		// message shown.
		EngineHost.Run(1f);
		Assert.Equal("TileMap_5_3_generated", mPlay.mCurrentMapString);
		Assert.Equal(new Vector2(14, 8), mHeroine.mCurrentIndex);
		Assert.Equal("event_script_5_3_type_1", mPlay.mPopupMessage.mMessageContainer[0]);
	}

	[Fact]
	public void FloorFivesMonsterWokenInOneRoomFollowsTheHeroineIntoTheNext()
	{
		Open("TileMap_5_12_generated", 1, 7, "Event_5_12_isMonster_Wait", "Y");
		mPlay.mMapContainer.SendMessage("ReceiveEventMessage", "CreateMonster");
		// The controller names the plant as soon as the event arrives. After 0.6 s exactly one is
		// out.
		Assert.Equal("Monster_plants_Base", mPlay.mMapContainer.GetComponent<csEventTileMap_5_MonsterController>().GetCurrentEnableMonster());
		EngineHost.Run(0.6f);
		Assert.Single(Monsters("Monster_plants_Base"));

		Assert.Null(Ui.Tap("PadLeft"));
		// Holding left walks her through the door into 5_13.
		WaitForMap("TileMap_5_13_generated");
		Assert.Null(Ui.Tap("PadLeft"));
		// Just after she arrives, no plant is out, yet the controller still names it and the
		// monster music plays.
		Assert.Empty(Monsters("Monster_plants_Base"));
		Assert.Equal("Monster_plants_Base", mPlay.mMapContainer.GetComponent<csEventTileMap_5_MonsterController>().GetCurrentEnableMonster());
		Assert.True(AudioController.IsPlaying("BGM_monster"));

		GameObject plant = WaitFor("Monster_plants_Base");
		Assert.Same(mPlay.mMapContainer.transform, plant.transform.parent);
		Assert.Same(mHeroine.mPlayerStartTile, plant.GetComponent<csMonsterNav>().mStartPosition);
		// The plant comes under the new map's container, on her start tile (19,16).
		Assert.Equal(TileAt(19, 16), (Vector2)mHeroine.mPlayerStartTile.transform.position);
		Assert.True(mHeroine.mIsEnable);
		// Releases the pad so she stops walking.
		Ui.Tap("PadRelease");
	}

	[Fact]
	public void TheSkullOfRoom_1_7ComesOnTheHeroinesStartTileAndCatchesHer()
	{
		// From the 1_9 desk's room, down through its door with the skull woken.
		Open("TileMap_1_9_generated", 3, 14, "CurrentSkullState", "YES");
		// Down through the 1_9 door into 1_7, then down again on arrival.
		Assert.Null(Ui.Tap("PadDown"));
		WaitForMap("TileMap_1_7_generated");
		Assert.Null(Ui.Tap("PadDown"));
		GameObject skull = WaitFor("MonsterSkullBase");
		// The skull comes on tile (5,4), her start tile, with her as its target. She has already
		// walked off that tile, because the pad is still held.
		Assert.Equal(TileAt(5, 4), (Vector2)skull.transform.position);
		Assert.Same(mHeroine.mPlayerStartTile, skull.GetComponent<csMonsterNav>().mStartPosition);
		Assert.Same(mHeroine.gameObject, skull.GetComponent<csMonster>().mPlayerObject);
		Assert.True(mHeroine.mIsEnable);
		Assert.NotSame(mHeroine.mPlayerStartTile, mHeroine.mCurrentPlayerTile);

		Ui.Tap("PadRelease");
		// With the pad released, eight seconds is enough for the skull to reach and disable her.
		EngineHost.Run(8f);
		Assert.False(mHeroine.mIsEnable);
		Assert.True(mPlay.mGameOverPanel.activeSelf);
	}

	[Fact]
	public void ARetryAfterTheSkullCaughtHerWhereSheCameInCostsOneLife()
	{
		Open("TileMap_1_8_generated", 9, 6, "CurrentSkullState", "YES");
		// Opened where the skull waits, she is caught within two seconds.
		EngineHost.Run(2f);
		Assert.True(mPlay.mGameOverPanel.activeSelf);

		// The retry hides the panel within 0.8 s and takes the life count from 5 to 4.
		Assert.Null(Ui.Tap("RetryButton"));
		EngineHost.Run(0.8f);
		Assert.False(mPlay.mGameOverPanel.activeSelf);
		Assert.Equal("4", csHeartInfoManager.GetInstance().GetHeartCount());
	}
}
