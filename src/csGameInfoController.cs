using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// The game being played (its flags, its items, the items that can't be picked up again, its play
/// time and where it opens) and the ten save slots. Both are kept through csPlayerSecure: the game
/// being played under CURRENT_GAME, so the title's instance and the play scene's instance share
/// it, and slot n under SAVE_SLOT_n. A stored game has four sections: INFO (TIME and the place),
/// DATA (flags), ITEM (counts), DISABLE (items set by SetItemDiable).
/// </summary>
public class csGameInfoController : MonoBehaviour 
{
	private const string					CURRENT_GAME = "CURRENT_GAME";
	private const string					SAVE_SLOT = "SAVE_SLOT_";

	private static readonly string[]		mPlaceKeys = { "NAME", "UserCurrentMapPosX", "UserCurrentMapPosY", "UserCurrentMapDirection" };

	private float							mTimeCount = 0.0f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Play time counts only in the play scene; it is stored each whole second.
		if(gameObject.name != "PlayGameController")
			return;

		mTimeCount += Time.deltaTime;

		if(mTimeCount >= 1.0f)
		{
			int seconds = (int)mTimeCount;

			mTimeCount -= seconds;

			Dictionary<string, Dictionary<string, string>> game = ReadGame(CURRENT_GAME);

			game["INFO"]["TIME"] = (GetPlayTime(game) + seconds).ToString();

			WriteGame(CURRENT_GAME, game);
		}
	}

	public string GetStringData(string _key)
	{
		string value;

		if(ReadGame(CURRENT_GAME)["DATA"].TryGetValue(_key, out value))
			return value;

		return string.Empty;
	}

	public void SetStringData(string _key, string _value)
	{
		Dictionary<string, Dictionary<string, string>> game = ReadGame(CURRENT_GAME);

		game["DATA"][_key] = _value;

		WriteGame(CURRENT_GAME, game);
	}

	// An item never owned counts "0".
	public string ItemCount(string _key)
	{
		string value;

		if(ReadGame(CURRENT_GAME)["ITEM"].TryGetValue(_key, out value))
			return value;

		return "0";
	}

	public string AddItemCount(string _key, string _count)
	{
		return SetItemCount(_key, int.Parse(ItemCount(_key)) + int.Parse(_count));
	}

	/// <summary>
	/// Returns the count left, never below 0.
	/// </summary>
	public string SubItemCount(string _key, string _count)
	{
		return SetItemCount(_key, int.Parse(ItemCount(_key)) - int.Parse(_count));
	}

	/// <summary>
	/// The owned items (count above 0), in the order they were got; the inventory lists
	/// these.
	/// </summary>
	public List<string> GetItemList()
	{
		return new List<string>(ReadGame(CURRENT_GAME)["ITEM"].Keys);
	}

	// True while the item can still be picked up.
	public bool ItemEnableGetState(string _key)
	{
		return ReadGame(CURRENT_GAME)["DISABLE"].ContainsKey(_key) == false;
	}

	// Holds even once the item is used up.
	public void SetItemDiable(string _key)
	{
		Dictionary<string, Dictionary<string, string>> game = ReadGame(CURRENT_GAME);

		game["DISABLE"][_key] = "Y";

		WriteGame(CURRENT_GAME, game);
	}

	/// <summary>
	/// Stores the game being played in slot _index (0 to 9) with the heroine's map and tile.
	/// </summary>
	public void SaveData(string _index, string _mapName, string _x, string _y)
	{
		Dictionary<string, Dictionary<string, string>> game = ReadGame(CURRENT_GAME);

		game["INFO"]["NAME"] = _mapName;
		game["INFO"]["UserCurrentMapPosX"] = _x;
		game["INFO"]["UserCurrentMapPosY"] = _y;
		game["INFO"]["UserCurrentMapDirection"] = "DOWN";
		game["INFO"]["TIME"] = GetPlayTime(game).ToString();

		WriteGame(SAVE_SLOT + _index, game);
	}

	/// <summary>
	/// Ten entries, slot 0 to 9: an empty dictionary for an unused slot, else NAME (map), TIME
	/// (play seconds), UserCurrentMapPosX, UserCurrentMapPosY and UserCurrentMapDirection.
	/// </summary>
	public List<Dictionary<string, string>> GetSavedDataListInfo()
	{
		List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();

		for(int i = 0; i < 10; ++i)
		{
			if(csPlayerSecure.GetInstance().GetString(SAVE_SLOT + i) == string.Empty)
			{
				list.Add(new Dictionary<string, string>());
			}
			else
			{
				list.Add(ReadGame(SAVE_SLOT + i)["INFO"]);
			}
		}

		return list;
	}

	/// <summary>
	/// Makes slot _index the game being played, with all its flags and items, and returns its
	/// place for csPlayGameController.mCurrentPlayerInfoDic (empty for an unused slot).
	/// </summary>
	public Dictionary<string, string> LoadData(string _index)
	{
		WriteGame(CURRENT_GAME, ReadGame(SAVE_SLOT + _index));

		mTimeCount = 0.0f;

		return GetCurrentPlayerInfo();
	}

	/// <summary>
	/// Starts an empty game: no flag, no item, no time, no place.
	/// </summary>
	public void NewGameData()
	{
		csPlayerSecure.GetInstance().SetString(CURRENT_GAME, string.Empty);

		mTimeCount = 0.0f;
	}

	/// <summary>
	/// Where the game being played opens: the place of the slot it was loaded from (keys of
	/// mCurrentPlayerInfoDic), or an empty dictionary for a new game.
	/// </summary>
	public Dictionary<string, string> GetCurrentPlayerInfo()
	{
		Dictionary<string, string> info = ReadGame(CURRENT_GAME)["INFO"];
		Dictionary<string, string> place = new Dictionary<string, string>();

		if(info.ContainsKey("NAME"))
		{
			foreach(string key in mPlaceKeys)
			{
				place[key] = info[key];
			}
		}

		return place;
	}

	private string SetItemCount(string _key, int _count)
	{
		Dictionary<string, Dictionary<string, string>> game = ReadGame(CURRENT_GAME);

		// A used-up item leaves the list of owned items.
		if(_count <= 0)
		{
			_count = 0;

			game["ITEM"].Remove(_key);
		}
		else
		{
			game["ITEM"][_key] = _count.ToString();
		}

		WriteGame(CURRENT_GAME, game);

		return _count.ToString();
	}

	private int GetPlayTime(Dictionary<string, Dictionary<string, string>> _game)
	{
		string time;

		if(_game["INFO"].TryGetValue("TIME", out time))
			return int.Parse(time);

		return 0;
	}

	private Dictionary<string, Dictionary<string, string>> ReadGame(string _key)
	{
		string text = csPlayerSecure.GetInstance().GetString(_key);

		Dictionary<string, Dictionary<string, string>> game = new Dictionary<string, Dictionary<string, string>>();

		if(text != string.Empty)
		{
			game = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(text);
		}

		foreach(string section in new string[] { "INFO", "DATA", "ITEM", "DISABLE" })
		{
			if(game.ContainsKey(section) == false)
			{
				game[section] = new Dictionary<string, string>();
			}
		}

		return game;
	}

	private void WriteGame(string _key, Dictionary<string, Dictionary<string, string>> _game)
	{
		csPlayerSecure.GetInstance().SetString(_key, JsonSerializer.Serialize(_game));
	}
}
