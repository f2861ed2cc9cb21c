// The start's part of the editor: the rooms of floor 1 past the first, each laid out on its
// placeholder map with the objects, fields and animation clips (with their events) that its scripts
// bind.
using UnityEngine;

namespace GameHost
{
	public static partial class Rooms
	{
		/// <summary>The hall between 1_2, 1_4 and 1_6: its room script starts the floor's music.</summary>
		private static void Room_1_3(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_1_3>();
		}

		/// <summary>The mouse's room: the door to 1_5 (8, 3), locked until 1_10's key is used on it, is
		/// reached from (8, 4) alone, where the mouse sits until the rot cheese kills it; the picture
		/// (12, 3), the memo (4, 7), the cheese (12, 8).</summary>
		private static void Room_1_4(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_1_4>();
			LockedDoor(_map, 8, 3, "Event_1_4_break").AddComponent<csEvent_1_4_door>();
			ReachedFrom(_map, 8, 3, 8, 4);
			csEvent_1_4_mouse mouse = Put<csEvent_1_4_mouse>(_map, 8, 4);
			mouse.mMonsterMouse = Maps.AnimatedObject("Mouse", mouse.transform, mouse.gameObject, "Attack", 0.5f);
			mouse.mMonsterMouse.GetComponent<Animator>().DeclareClip("AttackDefault", ("AnimationEventAction", 0.5f));
			mouse.mMonsterMouse.GetComponent<Animator>().DeclareClip("Die", ("AnimationEventAction", 1f));
			Put<csEvent_1_4_picture>(_map, 12, 3).mBloodObject = Sprite("Blood", _map, 12, 3);
			Put<csEvent_1_4_message>(_map, 4, 7);
			Put<csEvent_1_12_chease>(_map, 12, 8);
		}

		/// <summary>The store room: the box with the cutter (7, 6).</summary>
		private static void Room_1_5(GameObject _map)
		{
			Put<csEvent_1_5_cutter>(_map, 7, 6);
		}

		/// <summary>The fireplace (12, 3): the fire under the doll gives the two candles, and the room
		/// shows the fireplace without them.</summary>
		private static void Room_1_6(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_1_6>().mObjectPicture = Sprite("Fireplace", _map, 12, 3);
			Put<csEvent_1_6_fire>(_map, 12, 3);
		}

		/// <summary>The skull's room; the door to 1_9 (5, 3), cut open with the cutter.</summary>
		private static void Room_1_7(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_1_7>();
			LockedDoor(_map, 5, 3, "Event_1_7_break").AddComponent<csEvent_1_7_lockdoor>();
		}

		/// <summary>The dark dining room: the candles (10, 6) and (14, 6) beside the dish (12, 6); once
		/// both burn, the shadows (11 to 13, 12) go and the tile (12, 12), the only way to the door to
		/// 1_11 (12, 13), opens.</summary>
		private static void Room_1_10(GameObject _map)
		{
			csEventTileMap_1_10 room = _map.AddComponent<csEventTileMap_1_10>();
			room.mShadowTile1 = Sprite("Shadow1", _map, 11, 12);
			room.mShadowTile2 = Sprite("Shadow2", _map, 12, 12);
			room.mShadowTile3 = Sprite("Shadow3", _map, 13, 12);
			room.mShadowBlock = Maps.Tile(_map, 12, 12);
			room.mShadowBlock.GetComponent<csTileInfo>().mEnableMove = false;
			ReachedFrom(_map, 12, 13, 12, 12);
			Candle(_map, 10, 6, "1");
			Candle(_map, 14, 6, "2");
			csEvent_1_10_dish dish = Put<csEvent_1_10_dish>(_map, 12, 6);
			dish.mDishObject = Sprite("Dish", _map, 12, 6);
			room.mEventSoup = dish.gameObject;
			room.mSoupAnimator = dish.mDishObject.GetComponent<Animator>();
		}

		private static void Candle(GameObject _map, int _x, int _y, string _index)
		{
			csEvent_1_10_candle candle = Put<csEvent_1_10_candle>(_map, _x, _y);
			candle.mCandleIndex = _index;
			candle.mCandleObject1 = Sprite("Candlestick" + _index + "_1", _map, _x, _y);
			candle.mCandleObject2 = Sprite("Candlestick" + _index + "_2", _map, _x, _y);
		}

		/// <summary>The kitchen: the soup pot (14, 6).</summary>
		private static void Room_1_11(GameObject _map)
		{
			Put<csEvent_1_11_soup>(_map, 14, 6);
		}

		/// <summary>Walls in the door (_x, _y) so that she reaches it from (_fromX, _fromY) alone.</summary>
		private static void ReachedFrom(GameObject _map, int _x, int _y, int _fromX, int _fromY)
		{
			foreach ((int x, int y) in new[] { (_x - 1, _y), (_x + 1, _y), (_x, _y - 1), (_x, _y + 1) })
				if (x != _fromX || y != _fromY)
					Maps.Tile(_map, x, y).GetComponent<csTileInfo>().mEnableMove = false;
		}
	}
}
