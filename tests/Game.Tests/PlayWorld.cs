using System;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>The start's scenes, opened as the program opens them, and the moves a player makes.</summary>
public abstract class PlayWorld : World
{
	protected PlayWorld()
	{
		Scenes.RegisterAll();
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

	protected string MessageText
	{
		get { return Play.mPopupMessage.mMessageContainer.Count > 0 ? Play.mPopupMessage.mMessageContainer[0] : null; }
	}
}
