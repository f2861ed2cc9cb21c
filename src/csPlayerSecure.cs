using UnityEngine;

/// <summary>
/// The player's persistent store (lives, zem, speed, bought hints, ending flags), kept across runs
/// through PlayerPrefs.
/// </summary>
public class csPlayerSecure
{
	public static csPlayerSecure _instance = null;

	public static csPlayerSecure GetInstance()
	{
		if(_instance == null)
		{
			_instance = new csPlayerSecure();
		}
		return _instance;
	}

	// An unset key reads as "".
	public string GetString(string _key)
	{
		return PlayerPrefs.GetString(_key, string.Empty);
	}

	public void SetString(string _key, string _value)
	{
		PlayerPrefs.SetString(_key, _value);
	}
}
