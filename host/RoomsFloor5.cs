// The start's part of the editor: floor 5's rooms 5_1, 5_2, 5_4, 5_5, 5_11, 5_14, 5_15 and 5_16, each
// laid out on its placeholder map with the objects, fields and animation clips (with their events)
// that its scripts bind. 5_3, 5_9, 5_10, 5_12 and 5_13 are in Rooms.cs.
using UnityEngine;

namespace GameHost
{
	public static partial class Rooms
	{
		/// <summary>The flag that opens the bridge from 5_1 to 5_5 and the door from 5_2 to 5_6.</summary>
		private const string Bridge = "Event_Unlock_switch_bridge";

		/// <summary>The room's coloured pieces (its fields mColorObjectN) side by side on row 2.</summary>
		private static void Colours(MonoBehaviour _room, GameObject _map, params int[] _numbers)
		{
			for (int i = 0; i < _numbers.Length; i++)
				_room.GetType().GetField("mColorObject" + _numbers[i]).SetValue(_room, Sprite("Color" + _numbers[i], _map, 4 + 2 * i, 2));
		}

		/// <summary>The hall (15, 3), where a creature breathes: it gives the frozen seeds and takes the
		/// berries; the bridge to 5_5 (11, 7), (12, 7) opens once the tasks of 5_1 to 5_4 are done.</summary>
		private static void Room_5_1(GameObject _map)
		{
			csEvent_5_1_hall hall = Put<csEvent_5_1_hall>(_map, 15, 3);
			hall.mLockDoorTile1 = LockedDoor(_map, 11, 7, Bridge);
			hall.mLockDoorTile2 = LockedDoor(_map, 12, 7, Bridge);
			GameObject creature = MonsterPrefabs.Build("HallMonster", false, false);
			creature.transform.parent = _map.transform;
			creature.transform.localPosition = Maps.TilePosition(15, 3);
			creature.AddComponent<csEvent_5_1_monsterCustom>();
		}

		/// <summary>The flower bed (4, 4), the scissors (7, 4), the door to 5_6 (1, 13) that the bridge
		/// flag opens; the cherry trees (4, 13), (6, 13) that fall on the skull at (5, 13), the ghost
		/// (6, 14).</summary>
		private static void Room_5_2(GameObject _map)
		{
			csEventTileMap_5_2 room = Floor5<csEventTileMap_5_2>(_map);
			room.mMonsterKillObject = Sprite("FallenTree", _map, 5, 13);
			room.mGhostAnimator = Sprite("Ghost", _map, 6, 14).GetComponent<Animator>();
			room.mBrokenTree = Sprite("BrokenTree", _map, 5, 12);
			room.mCherryTree1 = Sprite("CherryTree1", _map, 4, 13);
			room.mCherryTree2 = Sprite("CherryTree2", _map, 6, 13);
			Colours(room, _map, 5, 6, 7, 8, 9, 12);
			csEvent_5_2_flower flower = Put<csEvent_5_2_flower>(_map, 4, 4);
			flower.mFlowerObject = Sprite("Flower", _map, 4, 4);
			flower.mLockDoorTile1 = LockedDoor(_map, 1, 13, Bridge);
			Put<csEvent_5_2_scissors>(_map, 7, 4).mScissorObject = Sprite("Scissors", _map, 7, 4);
		}

		/// <summary>The small tree with its berries (6, 11); a voice calls her on the tiles inside the
		/// doors (7, 7), (6, 15), (7, 22); the horror girl's ghost (3, 9) grows.</summary>
		private static void Room_5_4(GameObject _map)
		{
			csEventTileMap_5_4 room = Floor5<csEventTileMap_5_4>(_map);
			room.mGhostAnimator = Sprite("Ghost", _map, 3, 9).GetComponent<Animator>();
			Colours(room, _map, 5, 6, 7, 8, 9, 12);
			Put<csEvent_5_4_tree>(_map, 6, 11).mBerryObject = Sprite("Berries", _map, 6, 11);
			PassTile(_map, 7, 7, "CallPlayer");
			PassTile(_map, 6, 15, "CallPlayer");
			PassTile(_map, 7, 22, "CallPlayer");
		}

		private static void Room_5_5(GameObject _map)
		{
			Colours(Floor5<csEventTileMap_5_5>(_map), _map, 5, 6, 7, 12);
		}

		/// <summary>The drawer with the memo (16, 10), the candles (5, 2), (15, 2) and the window (13, 3):
		/// the end of its "show" clip puts out the light and wakes the skull by the door (10, 4).</summary>
		private static void Room_5_11(GameObject _map)
		{
			csEventTileMap_5_11 room = Floor5<csEventTileMap_5_11>(_map);
			room.mCandleObject1 = Sprite("Candle1", _map, 5, 2);
			room.mCandleObject2 = Sprite("Candle2", _map, 15, 2);
			room.mPictureObject = Maps.AnimatedObject("Window", Maps.Tile(_map, 13, 3).transform, _map, "show", 1.5f);
			Put<csEvent_5_11_memo>(_map, 16, 10).mTileController = room;
		}

		/// <summary>Twelve things (select_type1 to 6 at x 3, select_type7 to 12 at x 9, rows 5 to 10), the
		/// button (7, 4) and the door to 5_15 (6, 3) that it opens when 3, 4 and 12 alone are chosen.</summary>
		private static void Room_5_14(GameObject _map)
		{
			csEventTileMap_5_14 room = _map.AddComponent<csEventTileMap_5_14>();
			room.mDoorTile = LockedDoor(_map, 6, 3, "Event_5_14_Switch_On");
			Put<csEvent_5_14_button>(_map, 7, 4).mTileController = room;
			for (int n = 1; n <= 12; n++)
			{
				int x = n <= 6 ? 3 : 9;
				int y = 5 + (n - 1) % 6;
				csEvent_5_14_item item = Put<csEvent_5_14_item>(_map, x, y);
				item.mTileController = room;
				item.mCurrentItemKey = "select_type" + n;
				item.mItemName = "event_object_5_14_select_type" + n;
				item.mObjectItemTop = Sprite("ItemTop" + n, _map, x, y);
				item.mObjectItemBottom = Sprite("ItemBottom" + n, _map, x, y);
			}
		}

		/// <summary>The book (5, 4) that gives the clockwork, the hole (5, 5) before it that drops her to
		/// 6_1, the devil (5, 2) of the cut-scene.</summary>
		private static void Room_5_15(GameObject _map)
		{
			csEventTileMap_5_15 room = _map.AddComponent<csEventTileMap_5_15>();
			room.mHoleTile = Sprite("Hole", _map, 5, 5);
			room.mAnimationObject = Sprite("Devil", _map, 5, 2);
			Put<csEvent_5_15_book>(_map, 5, 4).mTileController = room;
		}

		/// <summary>Where 5_2's cherry trees send her: its room script takes her back at once.</summary>
		private static void Room_5_16(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_5_16>();
		}
	}
}
