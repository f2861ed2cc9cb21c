// The start's part of the editor: the map assets are not in this source, so every map that
// csMapLinkedController names (TileMap_*, TileMapReadyEnding) is a blank placeholder: 30 x 30
// tiles, the border blocked, a door on each exit that csMapLinkedController lists for the map. The
// rooms that a job needs also carry their objects (Rooms).
using System.Collections.Generic;
using UnityEngine;

namespace GameHost
{
	public static class Maps
	{
		public const int Size = 30;

		public static void RegisterAll()
		{
			EngineHost.PrefabFallback = _name => _name.StartsWith("TileMap") ? () => Build(_name) : null;
		}

		private static Dictionary<string, csMapLinkedItem> Links()
		{
			csMapLinkedController links = new csMapLinkedController();
			links.InitData();
			return links.mDataContainer;
		}

		/// <summary>Tile (x, y) stands at (x + 1, -(y + 1)): y grows downward and no tile is at the origin.</summary>
		public static Vector3 TilePosition(int _x, int _y)
		{
			return new Vector3(_x + 1, -(_y + 1), 0f);
		}

		public static GameObject Build(string _name)
		{
			GameObject root = new GameObject(_name);
			for (int y = 0; y < Size; y++)
			{
				for (int x = 0; x < Size; x++)
				{
					GameObject tile = Ui.Make("Tile_" + x + "_" + y, root.transform);
					tile.transform.localPosition = TilePosition(x, y);
					csTileInfo info = tile.AddComponent<csTileInfo>();
					info.mTileIndexX = x;
					info.mTileIndexY = y;
					info.mEnableMove = x > 0 && y > 0 && x < Size - 1 && y < Size - 1;
				}
			}
			foreach (string key in Links().Keys)
			{
				if (!key.StartsWith(_name + "_"))
					continue;
				string[] xy = key.Substring(_name.Length + 1).Split('_');
				GameObject door = Tile(root, int.Parse(xy[0]), int.Parse(xy[1]));
				door.GetComponent<csTileInfo>().mEnableMove = false;
				door.AddComponent<csItemHaveEvent>().mEventType = "DOOR";
			}
			Rooms.LayOut(_name, root);
			root.AddComponent<csTileController>();
			return root;
		}

		public static GameObject Tile(GameObject _map, int _x, int _y)
		{
			return _map.transform.GetChild(_y * Size + _x).gameObject;
		}

		/// <summary>An examinable object on a blocked tile.</summary>
		public static GameObject EventTile(GameObject _map, int _x, int _y)
		{
			GameObject tile = Tile(_map, _x, _y);
			csTileInfo info = tile.GetComponent<csTileInfo>();
			info.mEnableMove = false;
			info.mHaveEvent = true;
			return tile;
		}

		/// <summary>An object whose animation clip calls back the room through csAnimationEventAction.</summary>
		public static GameObject AnimatedObject(string _name, Transform _parent, GameObject _notify, string _trigger, float _eventTime)
		{
			GameObject go = Ui.Make(_name, _parent);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<Animator>().DeclareClip(_trigger, ("AnimationEventAction", _eventTime));
			go.AddComponent<csAnimationEventAction>().mNotifyObject = _notify;
			return go;
		}
	}
}
