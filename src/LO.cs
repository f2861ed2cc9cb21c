using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's text tables: String for event and story text, SysString for system and UI text.
/// Each table is src/Resources/LO_String.txt or LO_SysString.txt, one "key=value" a line (the
/// value is everything after the first '='; blank lines and lines starting with '#' are skipped).
/// A key that a table lacks comes back as the key itself.
/// </summary>
public class LO
{
	private static Dictionary<string, string> mStringTable = null;
	private static Dictionary<string, string> mSysStringTable = null;

	public static string String(string _key)
	{
		if(mStringTable == null)
		{
			mStringTable = LoadTable("LO_String");
		}
		return GetValue(mStringTable, _key);
	}

	public static string SysString(string _key)
	{
		if(mSysStringTable == null)
		{
			mSysStringTable = LoadTable("LO_SysString");
		}
		return GetValue(mSysStringTable, _key);
	}

	private static string GetValue(Dictionary<string, string> _table, string _key)
	{
		string value;
		if(_key != null && _table.TryGetValue(_key, out value))
		{
			return value;
		}
		return _key;
	}

	private static Dictionary<string, string> LoadTable(string _path)
	{
		Dictionary<string, string> table = new Dictionary<string, string>();
		TextAsset asset = Resources.Load(_path, typeof(TextAsset)) as TextAsset;
		if(asset == null)
		{
			Debug.LogWarning("LO: no text table " + _path);
			return table;
		}

		string[] lines = asset.text.Split('\n');
		for(int ii = 0 ; ii < lines.Length ; ii++)
		{
			string line = lines[ii].TrimEnd('\r');
			int index = line.IndexOf('=');
			if(line.StartsWith("#") || index <= 0)
			{
				continue;
			}
			table[line.Substring(0, index).Trim()] = line.Substring(index + 1);
		}
		return table;
	}
}
