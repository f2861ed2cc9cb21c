// The start's part of the editor: the rooms of floors 6 and 7, laid out on their placeholder maps
// with the objects, fields, pass tiles and animation clips (with their events) that their scripts
// bind.
using UnityEngine;

namespace GameHost
{
	public static partial class Rooms
	{
		/// <summary>A floor-6 room: the floor's chaser comes with it.</summary>
		private static T Floor6<T>(GameObject _map) where T : MonoBehaviour, new()
		{
			_map.AddComponent<csEventTileMap_6_MonsterController>();
			return _map.AddComponent<T>();
		}

		/// <summary>Where she lands from 5_15 (6, 5): the clock (6, 3), a save point while the floor
		/// is calm.</summary>
		private static void Room_6_1(GameObject _map)
		{
			Put<csEvent_6_1_clock>(_map, 6, 3);
		}

		/// <summary>The message on the wall (8, 3); the door to 6_6 (5, 3) opens with the key of 6_5's
		/// devil.</summary>
		private static void Room_6_2(GameObject _map)
		{
			Put<csEvent_6_2_message>(_map, 8, 3);
			LockedDoor(_map, 5, 3, "Event_Used_Key_Floor_6_2").AddComponent<csEvent_6_2_lockdoor>();
		}

		/// <summary>The corridor from 6_2's door (2, 22) up to the door to 6_4 (5, 5): FIRST_MOVE on
		/// (2, 20) starts the first scene, where the camera holds on (2, 7) while she walks up to it;
		/// SECOND_MOVE on (4, 5), before the door, takes her to (11, 4) facing up for the closing lines.</summary>
		private static void Room_6_3(GameObject _map)
		{
			Floor6<csEventTileMap_6_3>(_map).mCurrentFixCameraTile = Maps.Tile(_map, 2, 7);
			PassTile(_map, 2, 20, "FIRST_MOVE");
			PassTile(_map, 4, 5, "SECOND_MOVE");
		}

		/// <summary>The message (12, 3); the door to 6_7 (21, 3) opens with the devil's key; the door
		/// to 6_5 (7, 7) is locked for good once she comes back with the key and the chaser comes.</summary>
		private static void Room_6_4(GameObject _map)
		{
			csEventTileMap_6_4 room = Floor6<csEventTileMap_6_4>(_map);
			room.mTileDoorObject = LockedDoor(_map, 7, 7, "default");
			room.mTileDoorObject.AddComponent<csEvent_6_4_dangerdoor>();
			LockedDoor(_map, 21, 3, "Event_Used_Key_Floor_6_4").AddComponent<csEvent_6_4_lockdoor>();
			Put<csEvent_6_4_message>(_map, 12, 3);
		}

		/// <summary>The devil's room, its door (2, 3): the picture (4, 3), the bookshelf (8, 3), the
		/// skull (10, 3) and the clock (12, 3) on row 3, the devil (6, 5) right of the tile
		/// where the picture's scene walks her (5, 5).</summary>
		private static void Room_6_5(GameObject _map)
		{
			csEventTileMap_6_5 room = Floor6<csEventTileMap_6_5>(_map);
			room.mDevilAnimator = Sprite("Devil", _map, 6, 5).GetComponent<Animator>();
			Put<csEvent_6_5_picture>(_map, 4, 3).mTileController = room;
			Put<csEvent_6_5_bookshelf>(_map, 8, 3);
			Put<csEvent_6_5_skull>(_map, 10, 3);
			Put<csEvent_6_5_clock>(_map, 12, 3).mTileController = room;
		}

		/// <summary>The door she came in by from 6_6 (4, 3), which no longer opens, the clock (6, 3)
		/// and the bed (8, 3), whose watch sends her to 5_15.</summary>
		private static void Room_7_1(GameObject _map)
		{
			csEventTileMap_7_1 room = _map.AddComponent<csEventTileMap_7_1>();
			Put<csEvent_7_1_door>(_map, 4, 3);
			Put<csEvent_7_1_clock>(_map, 6, 3);
			Put<csEvent_7_1_bed>(_map, 8, 3).mTileController = room;
		}

		/// <summary>From 7_1's door (9, 5) down and along row 19 to 7_3's (0, 19): FIRSTMOVE (9, 9) and
		/// SECONDMOVE (9, 14) break the vases on the tiles behind them, (9, 8) and (9, 13); THIRDMOVE
		/// (5, 19) throws the knife (5, 16) down column 5.</summary>
		private static void Room_7_2(GameObject _map)
		{
			csEventTilemap_7_2 room = _map.AddComponent<csEventTilemap_7_2>();
			PassTile(_map, 9, 9, "FIRSTMOVE");
			room.mDefaultFirst = Sprite("Vase1", _map, 9, 8);
			room.mBrokenFirst = Sprite("BrokenVase1", _map, 9, 8);
			room.mFirstLockTile = Maps.Tile(_map, 9, 8).GetComponent<csTileInfo>();
			PassTile(_map, 9, 14, "SECONDMOVE");
			room.mDefaultSecond = Sprite("Vase2", _map, 9, 13);
			room.mBrokenSecond = Sprite("BrokenVase2", _map, 9, 13);
			room.mSecondLockTile = Maps.Tile(_map, 9, 13).GetComponent<csTileInfo>();
			PassTile(_map, 5, 19, "THIRDMOVE");
			room.mKnifeObject = Sprite("Knife", _map, 5, 16);
			room.mKnifeObject.AddComponent<csMonster>();
			room.mKnifeObject.AddComponent<csEvent_7_2_knife>();
			room.mKnifeObject.AddComponent<Flight>().Set("throw", Maps.TilePosition(5, Maps.Size - 1), 6f);
		}

		/// <summary>The clock (8, 3); the father (4, 10) and the mother (6, 10) beside the way out
		/// (4 to 6, 11), where she stops (5, 10) before the bright cover; the end of the mother's
		/// "enable" clip starts that walk.</summary>
		private static void Room_7_3(GameObject _map)
		{
			csEventTileMap_7_3 room = _map.AddComponent<csEventTileMap_7_3>();
			room.mAnimationDad = Sprite("Father", _map, 4, 10).GetComponent<Animator>();
			room.mAnimationMother = Maps.AnimatedObject("Mother", Maps.Tile(_map, 6, 10).transform, _map, "enable", 2f).GetComponent<Animator>();
			Put<csEvent_7_3_clock>(_map, 8, 3);
			for (int x = 4; x <= 6; x++)
				Maps.Tile(_map, x, 11).AddComponent<csEvent_7_3_end>();
		}

		/// <summary>The heater (22, 7), above the first tile on her way in from 7_3 (23, 8).</summary>
		private static void Room_7_4(GameObject _map)
		{
			Put<csEvent_7_4_heater>(_map, 22, 7).mTileController = _map.AddComponent<csEventTileMap_7_4>();
		}
	}

	/// <summary>The part of a clip that moves its object: once the trigger is set, the object flies
	/// to mTo at mSpeed tiles a second, as the thrown knife's clip carries it.</summary>
	public class Flight : MonoBehaviour
	{
		private string mTrigger;
		private Vector3 mTo;
		private float mSpeed;

		public void Set(string _trigger, Vector3 _to, float _speed)
		{
			mTrigger = _trigger;
			mTo = _to;
			mSpeed = _speed;
		}

		void Update()
		{
			if (GetComponent<Animator>().Triggers.Contains(mTrigger))
				transform.position = Vector2.MoveTowards(transform.position, mTo, Time.deltaTime * mSpeed);
		}
	}
}
