// The start's part of the editor: the rooms whose map assets carry the objects that a job needs.
// Each is laid out on its placeholder map with the objects, fields and animation clips (with their
// events) that its scripts bind; the other maps stay blank.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHost
{
	public static class Rooms
	{
		private static readonly Dictionary<string, Action<GameObject>> mLayouts = new Dictionary<string, Action<GameObject>>
		{
			{ "TileMap_1_1_generated", Room_1_1 },
			{ "TileMap_1_7_generated", _map => _map.AddComponent<csEventTileMap_1_7>() },
			{ "TileMap_1_8_generated", _map => _map.AddComponent<csEventTileMap_1_8>() },
			{ "TileMap_1_9_generated", Room_1_9 },
			{ "TileMap_2_8_generated", Room_2_8 },
		};

		/// <summary>Puts the room's objects on the map _name, if it has any.</summary>
		public static void LayOut(string _name, GameObject _map)
		{
			Action<GameObject> layout;
			if (mLayouts.TryGetValue(_name, out layout))
				layout(_map);
		}

		/// <summary>An examinable object (csItemHaveEvent "EVENT") on a blocked tile.</summary>
		public static T Put<T>(GameObject _map, int _x, int _y) where T : MonoBehaviour, new()
		{
			GameObject tile = Maps.EventTile(_map, _x, _y);
			tile.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
			return tile.AddComponent<T>();
		}

		/// <summary>A piece of art with its Animator, standing on tile (_x, _y) of the map.</summary>
		public static GameObject Sprite(string _name, GameObject _map, int _x, int _y)
		{
			GameObject go = Ui.Make(_name, _map.transform);
			go.transform.localPosition = Maps.TilePosition(_x, _y);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<Animator>();
			return go;
		}

		/// <summary>The first room: the heroine starts in the wardrobe (8, 4); the mirror, the deadly
		/// door and the save marker stand on the top wall row.</summary>
		private static void Room_1_1(GameObject _root)
		{
			GameObject wardrobeTile = Maps.EventTile(_root, 8, 4);
			wardrobeTile.GetComponent<csTileInfo>().mHaveEvent = false;
			csEventTileMap_1_1 room = _root.AddComponent<csEventTileMap_1_1>();
			room.mWardrobeObject = Maps.AnimatedObject("Wardrobe", wardrobeTile.transform, _root, "open", 1f);

			GameObject mirrorTile = Maps.EventTile(_root, 5, 3);
			mirrorTile.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
			csEvent_1_1_mirror mirror = mirrorTile.AddComponent<csEvent_1_1_mirror>();
			mirror.mMirror = Ui.Make("Mirror", mirrorTile.transform);
			mirror.mMirror.AddComponent<SpriteRenderer>();

			GameObject doorTile = Maps.EventTile(_root, 12, 3);
			doorTile.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
			csEvent_1_1_door door = doorTile.AddComponent<csEvent_1_1_door>();
			door.mDoorObject = Maps.AnimatedObject("DeadlyDoor", doorTile.transform, doorTile, "kill", 0.5f);

			Maps.EventTile(_root, 10, 3).AddComponent<csEvent_1_1_save>();
		}

		/// <summary>The desk that wakes the skull stands in front of the door from 1_7.</summary>
		private static void Room_1_9(GameObject _map)
		{
			Put<csEvent_1_9_desk>(_map, 2, 13);
		}

		/// <summary>The doll game: the heroine comes in at (4, 23); the camera goes up to the tracking
		/// object (4, 20), whose "tracking" clip shows the dolls and hands back at its end. The tiles
		/// (3, 3) and (5, 3) open and (3, 21) and (5, 21) close once the small dolls have moved.</summary>
		private static void Room_2_8(GameObject _map)
		{
			csEventTileMap_2_8 room = _map.AddComponent<csEventTileMap_2_8>();
			room.mdollType1 = Sprite("Doll1", _map, 2, 8);
			room.mdollType2 = Sprite("Doll2", _map, 4, 8);
			room.mdollType3 = Sprite("Doll3", _map, 6, 8);
			room.mdollType4 = Sprite("Doll4", _map, 2, 12);
			room.mdollType5 = Sprite("Doll5", _map, 4, 12);
			room.mdollType6 = Sprite("Doll6", _map, 6, 12);
			room.mSmallDoll1 = Sprite("SmallDoll1", _map, 2, 4);
			room.mSmallDoll2 = Sprite("SmallDoll2", _map, 6, 4);
			room.mTileTop1 = Maps.Tile(_map, 3, 3);
			room.mTileTop2 = Maps.Tile(_map, 5, 3);
			room.mTileBottom1 = Maps.Tile(_map, 3, 21);
			room.mTileBottom2 = Maps.Tile(_map, 5, 21);
			room.mTrackingObject = Sprite("Tracking", _map, 4, 20);
			room.mTrackingObject.GetComponent<Animator>().DeclareClip("tracking", ("EndCameraTracking", 2f));
			room.mTrackingObject.AddComponent<csEvent_2_8_camera>();
		}
	}
}
