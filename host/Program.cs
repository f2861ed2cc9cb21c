// The start: plays the engine's part for the game's scripts. It registers the scenes and prefabs,
// opens the first scene, steps frames, reads typed commands and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

namespace GameHost
{
	public static class Program
	{
		public const float FrameTime = 0.05f;

		public static int Main(string[] _args)
		{
			Scenes.RegisterAll();
			EngineHost.LoadScene(_args.Length > 0 ? _args[0] : TitleScene.Name);
			EngineHost.Run(2f, FrameTime);
			Console.Write(Display.Describe());
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line == string.Empty || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				if (line == "quit")
					break;
				string answer = Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
				if (answer != null)
					Console.WriteLine("  " + answer);
				Console.Write(Display.Describe());
			}
			return 0;
		}

		/// <summary>One typed command; what it answers when it can't be done, else null.</summary>
		public static string Command(string[] _words)
		{
			switch (_words[0])
			{
				case "hold":
					if (_words.Length < 2)
						return "hold up|down|left|right";
					string answer = Ui.Tap("Pad" + char.ToUpper(_words[1][0]) + _words[1].Substring(1).ToLower());
					EngineHost.Step(FrameTime);
					return answer;
				case "release":
					return Ui.Tap("PadRelease");
				case "tap":
					if (_words.Length < 2)
						return "tap NAME [N]";
					string tapped = Ui.Tap(_words[1], _words.Length > 2 ? int.Parse(_words[2]) : 0);
					EngineHost.Step(FrameTime);
					return tapped;
				case "wait":
					EngineHost.Run(_words.Length > 1 ? float.Parse(_words[1], CultureInfo.InvariantCulture) : 1f, FrameTime);
					return null;
				default:
					return "commands: hold DIRECTION, release, tap NAME [N], wait SECONDS, quit";
			}
		}
	}
}
