using System;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>The start's scenes and rooms, opened as the program opens them, and the moves a player
/// makes. No callback may fail on the way.</summary>
public abstract class PlayWorld : World
{
	protected PlayWorld()
	{
		Scenes.RegisterAll();
	}

	public override void Dispose()
	{
		// The title's lives refresh fails on the closed port that stands for the server.
		string[] failures = EngineHost.Log.Where(l => l.StartsWith("Exception") && !l.Contains("csHeartInfoManager.coroutine")).ToArray();
		base.Dispose();
		Assert.Empty(failures);
	}

	protected csPlayGameController Play
	{
		get { return GameObject.Find("PlayGameController").GetComponent<csPlayGameController>(); }
	}

	protected csGameInfoController Info
	{
		get { return GameObject.Find("PlayGameController").GetComponent<csGameInfoController>(); }
	}

	protected csCharacterController Heroine
	{
		get { return Play.mPlayerObject.GetComponent<csCharacterController>(); }
	}

	protected Vector2 Tile
	{
		get { return Heroine.mCurrentIndex; }
	}

	/// <summary>A new game from the title, run until the heroine has walked out of the wardrobe.</summary>
	protected void NewGame()
	{
		EngineHost.LoadScene(TitleScene.Name);
		EngineHost.Run(0.5f);
		Tap("NewGameButton");
		EngineHost.Run(4f);
	}

	/// <summary>The play scene on the start's map _map, the heroine at (_x, _y), in a game whose flags
	/// and items _game sets; run for _seconds.</summary>
	protected void Open(string _map, int _x, int _y, Action<csGameInfoController> _game = null, float _seconds = 2f)
	{
		csGameInfoController setup = new GameObject("Setup").AddComponent<csGameInfoController>();
		setup.NewGameData();
		_game?.Invoke(setup);
		setup.SaveData("0", _map, _x.ToString(), _y.ToString());
		setup.LoadData("0");
		EngineHost.LoadScene(PlayScene.Name);
		EngineHost.Run(_seconds);
	}

	protected void Tap(string _name, int _nth = 0)
	{
		Assert.Null(Ui.Tap(_name, _nth));
		EngineHost.Step();
	}

	/// <summary>Holds the pad until the heroine has stepped _tiles times (or 10 s passed), then lets go.</summary>
	protected void Walk(string _direction, int _tiles)
	{
		Tap("Pad" + _direction);
		int steps = 0;
		Vector2 last = Tile;
		for (int frame = 0; frame < 200 && steps < _tiles; frame++)
		{
			EngineHost.Step();
			if (Tile != last)
			{
				steps++;
				last = Tile;
			}
			if (steps == _tiles - 1 && Heroine.mMoveToPos != Vector2.zero)
				break;
		}
		// A popup that the step opened hides the pad, which lets go by itself.
		Ui.Tap("PadRelease");
		EngineHost.Run(1.5f);
	}

	/// <summary>Turns to face a direction without stepping (the faced tile is blocked).</summary>
	protected void Face(string _direction)
	{
		Tap("Pad" + _direction);
		Tap("PadRelease");
		EngineHost.Run(0.3f);
	}

	/// <summary>Taps the message popup until it is closed.</summary>
	protected void CloseMessages()
	{
		for (int i = 0; i < 20 && GameObject.Find("PopupMessage") != null; i++)
		{
			Tap("PopupMessage");
			EngineHost.Run(0.5f);
		}
	}

	/// <summary>Reads the shown message (a tap finishes its typing), then a tap goes on to the next
	/// one or closes the popup.</summary>
	protected void CloseMessage(string _expected)
	{
		EngineHost.Run(0.5f);
		csPopupMessage popup = Play.mPopupMessage;
		Assert.True(popup.gameObject.activeSelf, "no message shown");
		UILabel label = popup.mCharMode ? popup.mCharLabel : popup.mMessageLabel;
		if (label.text != popup.mMessageContainer[0])
			Tap("PopupMessage");
		Assert.Equal(_expected, label.text);
		Tap("PopupMessage");
	}

	protected string MessageText
	{
		get { return Play.mPopupMessage.mMessageContainer.Count > 0 ? Play.mPopupMessage.mMessageContainer[0] : null; }
	}

	protected void Examine()
	{
		Tap("ActionButton");
	}

	protected void Choose(int _row)
	{
		Assert.True(Play.mPopupSelectAction.gameObject.activeSelf, "no choice shown");
		Tap("SelectBtnItem", _row);
	}

	/// <summary>Uses an owned item on the faced object.</summary>
	protected void Use(string _item)
	{
		Tap("InventoryButton");
		Choose(Info.GetItemList().IndexOf(_item));
	}

	protected static Animator Ani(GameObject _object)
	{
		return _object.GetComponent<Animator>();
	}
}
