// The start's part of the editor: the rooms whose map assets carry the objects that a job needs.
// Each is laid out on its placeholder map with the objects, fields and animation clips (with their
// events) that its scripts bind; the other maps stay blank.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHost
{
	public static partial class Rooms
	{
		private static readonly Dictionary<string, Action<GameObject>> mLayouts = new Dictionary<string, Action<GameObject>>
		{
			{ "TileMap_1_1_generated", Room_1_1 },
			{ "TileMap_1_7_generated", Room_1_7 },
			{ "TileMap_1_8_generated", _map => _map.AddComponent<csEventTileMap_1_8>() },
			{ "TileMap_1_3_generated", Room_1_3 },
			{ "TileMap_1_4_generated", Room_1_4 },
			{ "TileMap_1_5_generated", Room_1_5 },
			{ "TileMap_1_6_generated", Room_1_6 },
			{ "TileMap_1_10_generated", Room_1_10 },
			{ "TileMap_1_11_generated", Room_1_11 },
			{ "TileMap_1_9_generated", Room_1_9 },
			{ "TileMap_1_2_generated", Room_1_2 },
			{ "TileMap_2_6_generated", Room_2_6 },
			{ "TileMap_2_8_generated", Room_2_8 },
			{ "TileMap_2_1_generated", Room_2_1 },
			{ "TileMap_2_2_generated", Room_2_2 },
			{ "TileMap_2_3_generated", Room_2_3 },
			{ "TileMap_2_4_generated", Room_2_4 },
			{ "TileMap_2_5_generated", Room_2_5 },
			{ "TileMap_2_7_generated", Room_2_7 },
			{ "TileMap_2_10_generated", Room_2_10 },
			{ "TileMap_3_5_generated", Room_3_5 },
			{ "TileMap_3_1_generated", _map => _map.AddComponent<csEventTileMap_3_1>() },
			{ "TileMap_3_2_generated", Room_3_2 },
			{ "TileMap_3_4_generated", _map => Put<csEvent_3_4_dresser>(_map, 4, 4) },
			{ "TileMap_3_7_generated", Room_3_7 },
			{ "TileMap_3_8_generated", Room_3_8 },
			{ "TileMap_3_10_generated", _map => _map.AddComponent<csEventTileMap_3_10>() },
			{ "TileMap_3_11_generated", _map => _map.AddComponent<csEventTileMap_3_11>() },
			{ "TileMap_4_1_generated", _map => Put<csEvent_4_1_board>(_map, 5, 6) },
			{ "TileMap_4_7_generated", _map => Put<csEvent_4_7_dairy>(_map, 4, 8) },
			{ "TileMap_4_8_generated", Room_4_8 },
			{ "TileMap_4_9_generated", Room_4_9 },
			{ "TileMap_4_10_generated", Room_4_10 },
			{ "TileMap_4_11_generated", Room_4_11 },
			{ "TileMap_5_3_generated", Room_5_3 },
			{ "TileMap_5_1_generated", Room_5_1 },
			{ "TileMap_5_2_generated", Room_5_2 },
			{ "TileMap_5_4_generated", Room_5_4 },
			{ "TileMap_5_5_generated", Room_5_5 },
			{ "TileMap_5_9_generated", Room_5_9 },
			{ "TileMap_5_10_generated", Room_5_10 },
			{ "TileMap_5_11_generated", Room_5_11 },
			{ "TileMap_5_14_generated", Room_5_14 },
			{ "TileMap_5_15_generated", Room_5_15 },
			{ "TileMap_5_12_generated", Room_5_12 },
			{ "TileMap_5_13_generated", Room_5_13 },
			{ "TileMap_5_16_generated", Room_5_16 },
			{ "TileMap_6_1_generated", Room_6_1 },
			{ "TileMap_6_2_generated", Room_6_2 },
			{ "TileMap_6_3_generated", Room_6_3 },
			{ "TileMap_6_4_generated", Room_6_4 },
			{ "TileMap_6_5_generated", Room_6_5 },
			{ "TileMap_7_1_generated", Room_7_1 },
			{ "TileMap_7_2_generated", Room_7_2 },
			{ "TileMap_7_3_generated", Room_7_3 },
			{ "TileMap_7_4_generated", Room_7_4 },
			{ "TileMap_8_1_generated", _map => _map.AddComponent<csEventTileMap_8_1>().mBedObject = Sprite("Bed", _map, 10, 8) },
			{ "TileMap_8_3_generated", Room_8_3 },
			{ "TileMap_8_4_generated", Room_8_4 },
			{ "TileMap_9_1_generated", Room_9_1 },
			{ "TileMap_9_2_generated", _map => _map.AddComponent<csEventTileMap_9_2>() },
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

		/// <summary>The desk that wakes the skull stands in front of the door from 1_7; once its key is
		/// taken, a step on a tile before the exits (2, 14), (3, 14) shakes the room.</summary>
		private static void Room_1_9(GameObject _map)
		{
			Put<csEvent_1_9_desk>(_map, 2, 13);
			_map.AddComponent<csEventTileMap_1_9>();
			PassTile(_map, 2, 14, "MessageShake");
			PassTile(_map, 3, 14, "MessageShake");
		}

		/// <summary>A door on an exit of the map that stays locked while the flag _key is unset.</summary>
		private static GameObject LockedDoor(GameObject _map, int _x, int _y, string _key)
		{
			csItemHaveEvent door = Maps.Tile(_map, _x, _y).GetComponent<csItemHaveEvent>();
			door.mEventKey = _key;
			door.mEventCurrentInfo = "event_object_lock_door";
			return door.gameObject;
		}

		/// <summary>The door to 1_13 (5, 3) opens with the key from 1_9's desk; the entrance's picture
		/// (7, 3) turns bloody once seen.</summary>
		private static void Room_1_2(GameObject _map)
		{
			LockedDoor(_map, 5, 3, "Event_1_2_break").AddComponent<csEvent_1_2_lockdoor>();
			Put<csEvent_1_2_entrance>(_map, 7, 3).mEntrance = Sprite("Entrance", _map, 7, 3);
		}

		/// <summary>The block puzzle: five blocks stand on row 7 (x 3 to 11), two below it at (13, 8)
		/// and (15, 8); pushed up, all seven are on row 7 in order of x and the door to 2_5 (8, 3)
		/// opens. The statue (19, 5) tells its long story.</summary>
		private static void Room_2_6(GameObject _map)
		{
			csEventTileMap_2_6 room = _map.AddComponent<csEventTileMap_2_6>();
			room.mDoorObject = LockedDoor(_map, 8, 3, "Event_2_6_Clear");
			room.mMoveableObject1 = Block(_map, 3, 7, _map);
			room.mMoveableObject2 = Block(_map, 5, 7, _map);
			room.mMoveableObject3 = Block(_map, 7, 7, _map);
			room.mMoveableObject4 = Block(_map, 9, 7, _map);
			room.mMoveableObject5 = Block(_map, 11, 7, _map);
			room.mMoveableObject6 = Block(_map, 13, 8, _map);
			room.mMoveableObject7 = Block(_map, 15, 8, _map);
			Put<csEvent_2_6_long_desc>(_map, 19, 5);
		}

		/// <summary>A block that she pushes by walking into it; _room hears each move.</summary>
		private static GameObject Block(GameObject _map, int _x, int _y, GameObject _room = null)
		{
			GameObject tile = Maps.Tile(_map, _x, _y);
			GameObject block = Sprite("Block", _map, _x, _y);
			csMoveableObject moveable = block.AddComponent<csMoveableObject>();
			moveable.mCurrentTile = tile;
			moveable.mCurrentIndex = new Vector2(_x, _y);
			moveable.mTileMapController = _room;
			tile.GetComponent<csTileInfo>().mHaveMoveItem = block;
			return block;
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

		/// <summary>The curtain (5, 6) before the window, the flower (8, 6), the locked door to 3_1
		/// (15, 7).</summary>
		private static void Room_3_5(GameObject _map)
		{
			csEventTileMap_3_5 room = _map.AddComponent<csEventTileMap_3_5>();
			room.mWindowObject = Sprite("Window", _map, 5, 5);
			room.mLockDoorTile = LockedDoor(_map, 15, 7, "Event_3_5_Clear");
			Put<csEvent_3_5_curtain>(_map, 5, 6).mTileController = room;
			Put<csEvent_3_5_flower>(_map, 8, 6).mTileController = room;
			room.mThroneObject = Sprite("Flower", _map, 8, 6);
		}

		/// <summary>The hammer's place (5, 6) and the stones above the room, whose "drop" clip drops
		/// them one by one.</summary>
		private static void Room_4_9(GameObject _map)
		{
			csEventTileMap_4_9 room = _map.AddComponent<csEventTileMap_4_9>();
			room.mStoneObject = Sprite("Stones", _map, 5, 2);
			room.mStoneObject.GetComponent<Animator>().DeclareClip("drop", ("StoneDrop1", 0.2f), ("StoneDrop2", 0.4f), ("StoneDrop3", 0.6f), ("StoneDrop4", 0.8f), ("StoneDrop5", 1f));
			room.mStoneObject.AddComponent<csEvent_4_9_stoneListener>().mTileController = room;
			csEvent_4_9_hammer hammer = Put<csEvent_4_9_hammer>(_map, 5, 6);
			hammer.mTileController = room;
			hammer.mShineObject = Sprite("Shine", _map, 5, 6);
			room.mShineObject = hammer.mShineObject;
		}

		/// <summary>The bedroom of 4_10 and 4_11: the diary (5, 6), the bed (4, 5), the wardrobe (6, 5),
		/// the key's place (5, 4), the devil by the door; its clips call the room back.</summary>
		private static void Bedroom(GameObject _map, csEventTileMap_4_10 _room)
		{
			_room.mDevilObject = Sprite("Devil", _map, 6, 10);
			Animator devil = _room.mDevilObject.GetComponent<Animator>();
			devil.DeclareClip("first", ("EventChangeSpriteOrder", 0.3f), ("EventAnimationType1", 1f));
			devil.DeclareClip("second", ("EventAnimationType2", 1.5f));
			_room.mKeyObject = Maps.EventTile(_map, 5, 4);
			_room.mKeyObject.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
		}

		private static void Room_4_10(GameObject _map)
		{
			csEventTileMap_4_10 room = _map.AddComponent<csEventTileMap_4_10>();
			Bedroom(_map, room);
			room.mDevilObject.AddComponent<csEvent_4_10_devil>().mTileController = room;
			room.mKeyObject.AddComponent<csEvent_4_10_key>().mKeyObject = Sprite("Key", _map, 5, 4);
			Put<csEvent_4_10_dairy>(_map, 5, 6);
			Put<csEvent_4_10_underbed>(_map, 4, 5).mTileController = room;
			Put<csEvent_4_10_wardrobe>(_map, 6, 5).mTileController = room;
		}

		private static void Room_4_11(GameObject _map)
		{
			csEventTileMap_4_11 room = _map.AddComponent<csEventTileMap_4_11>();
			Bedroom(_map, room);
			room.mDevilObject.AddComponent<csEvent_4_11_devil>().mTileController = room;
			room.mKeyObject.AddComponent<csEvent_4_11_key>().mKeyObject = Sprite("Key", _map, 5, 4);
			Put<csEvent_4_11_dairy>(_map, 5, 6);
			Put<csEvent_4_11_underbed>(_map, 4, 5).mTileController = room;
			Put<csEvent_4_11_wardrobe>(_map, 6, 5).mTileController = room;
		}

		/// <summary>A floor-5 room: the floor's shared monster comes with it.</summary>
		private static T Floor5<T>(GameObject _map) where T : MonoBehaviour, new()
		{
			_map.AddComponent<csEventTileMap_5_MonsterController>();
			return _map.AddComponent<T>();
		}

		/// <summary>The vines that take the rabbit, the ghost, the coloured pieces, the tree (20, 6).</summary>
		private static void Room_5_3(GameObject _map)
		{
			csEventTileMap_5_3 room = Floor5<csEventTileMap_5_3>(_map);
			room.mMonsterKillObject = Sprite("Vine", _map, 12, 5);
			room.mGhostAnimator = Sprite("Ghost", _map, 12, 4).GetComponent<Animator>();
			room.mColorObject5 = Sprite("Color5", _map, 6, 2);
			room.mColorObject6 = Sprite("Color6", _map, 18, 2);
			Put<csEvent_5_3_tree>(_map, 20, 6);
		}

		/// <summary>The statue (9, 7) that breaks when pushed, the ring's place below it (9, 8).</summary>
		private static void Room_5_9(GameObject _map)
		{
			csEventTileMap_5_9 room = Floor5<csEventTileMap_5_9>(_map);
			room.mGargoylObject = Block(_map, 9, 7);
			csEvent_5_9_gargoyl gargoyl = room.mGargoylObject.AddComponent<csEvent_5_9_gargoyl>();
			gargoyl.mMoveableScript = room.mGargoylObject.GetComponent<csMoveableObject>();
			gargoyl.mTileController = room;
			csEvent_5_9_ring ring = Put<csEvent_5_9_ring>(_map, 9, 8);
			ring.mTileController = room;
			room.mRingObject = Sprite("Ring", _map, 9, 8);
		}

		/// <summary>The garden: the tree amid its four flowers on row 11 (x 10 to 14); the tile inside the
		/// door (1, 7) wakes the plant once the tree has answered.</summary>
		private static void Room_5_12(GameObject _map)
		{
			Floor5<csEventTileMap_5_12>(_map);
			Put<csEvent_5_12_flower_a>(_map, 10, 11);
			Put<csEvent_5_12_flower_b>(_map, 11, 11);
			Put<csEvent_5_12_tree>(_map, 12, 11);
			Put<csEvent_5_12_flower_c>(_map, 13, 11);
			Put<csEvent_5_12_flower_d>(_map, 14, 11);
			PassTile(_map, 1, 7, "CreateMonster");
		}

		/// <summary>The devil, the coloured pieces and the doors to 5_14 (10, 13), (11, 13).</summary>
		private static void Room_5_13(GameObject _map)
		{
			csEventTileMap_5_13 room = Floor5<csEventTileMap_5_13>(_map);
			room.mDevilObject = Sprite("Devil", _map, 10, 8);
			room.mColorObject5 = Sprite("Color5", _map, 4, 2);
			room.mColorObject6 = Sprite("Color6", _map, 8, 2);
			room.mColorObject7 = Sprite("Color7", _map, 12, 2);
			room.mColorObject12 = Sprite("Color12", _map, 16, 2);
			room.mEventDoorTile1 = Maps.Tile(_map, 10, 13);
			room.mEventDoorTile2 = Maps.Tile(_map, 11, 13);
		}

		/// <summary>The cut-scene room: the devil (7, 6), whom the camera shows; the end of its "first"
		/// clip starts her walk, the end of its "second" the last conversation. The book (10, 12) with
		/// the cutter, the sack (7, 12) that the cutter opens.</summary>
		private static void Room_5_10(GameObject _map)
		{
			csEventTileMap_5_10 room = Floor5<csEventTileMap_5_10>(_map);
			room.mDevilObject = Sprite("Devil", _map, 7, 6);
			room.mDevilObject.GetComponent<Animator>().DeclareClip("first", ("FirstAnimationDone", 3f));
			room.mDevilObject.GetComponent<Animator>().DeclareClip("second", ("SecondAnimationDone", 2f));
			room.mDevilObject.AddComponent<csEvent_2_8_camera>();
			room.mDevilObject.AddComponent<csEvent_5_10_devil>().mTileController = room;
			Put<csEvent_5_10_book>(_map, 10, 12);
			Put<csEvent_5_10_pocket>(_map, 7, 12).mTileController = room;
		}

		/// <summary>The ending tiles (4 to 6, 10) before the way out: stepping on one starts the
		/// ending.</summary>
		private static void Room_8_3(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_8_3>();
			for (int x = 4; x <= 6; x++)
				PassTile(_map, x, 10, "Event_Ending");
		}

		/// <summary>A walkable tile that sends _message to the room script on _map when she steps on
		/// it.</summary>
		public static void PassTile(GameObject _map, int _x, int _y, string _message)
		{
			GameObject tile = Maps.Tile(_map, _x, _y);
			tile.GetComponent<csTileInfo>().mHaveEvent = true;
			tile.AddComponent<csItemHaveEvent>().mEventType = "EVENT";
			csEventPassTile pass = tile.AddComponent<csEventPassTile>();
			pass.mTileController = _map;
			pass.mTileMessage = _message;
		}

		/// <summary>The reunion: she comes in at (23, 8); the father (19, 6), the mother (17, 8) and
		/// the maid (12, 5) come to her, then all leave by (1, 8).</summary>
		private static void Room_8_4(GameObject _map)
		{
			csEventTileMap_8_4 room = _map.AddComponent<csEventTileMap_8_4>();
			room.mDadController = Walker("Father", _map, 19, 6);
			room.mMomController = Walker("Mother", _map, 17, 8);
			room.mSlaveController = Walker("Maid", _map, 12, 5);
		}

		private static csMonsterNavAni Walker(string _name, GameObject _map, int _x, int _y)
		{
			GameObject go = Sprite(_name, _map, _x, _y);
			csMonsterNavAni walker = go.AddComponent<csMonsterNavAni>();
			walker.mAnimator = go.GetComponent<Animator>();
			return walker;
		}
	}
}
