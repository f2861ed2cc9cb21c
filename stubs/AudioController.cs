// Stand-in for the audio toolkit's AudioController: plays nothing, records what the game starts
// and stops so that the start can print it and the tests can read it.
using System.Collections.Generic;

public class AudioController
{
	public static readonly List<string> Played = new List<string>();
	private static readonly HashSet<string> mPlaying = new HashSet<string>();

	public static void Play(string _name)
	{
		Played.Add(_name);
		mPlaying.Add(_name);
	}

	public static void Play(string _name, float _volume, float _delay)
	{
		Play(_name);
	}

	public static void Play(string _name, float _volume, float _delay, float _startTime)
	{
		Play(_name);
	}

	public static void Stop(string _name)
	{
		mPlaying.Remove(_name);
	}

	public static bool IsPlaying(string _name)
	{
		return mPlaying.Contains(_name);
	}

	public static void Reset()
	{
		Played.Clear();
		mPlaying.Clear();
	}
}
