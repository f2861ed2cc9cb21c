// The start's part of the editor: the rooms of floor 2 (2_6's blocks and 2_8's doll game stand in
// Rooms.cs). Each is laid out on its placeholder map with the objects, fields and animation clips
// that its scripts bind.
using UnityEngine;

namespace GameHost
{
	public static partial class Rooms
	{
		/// <summary>The hall: the picture (16, 3), the doll piece (7, 4), the six dolls that stand on row
		/// 7 (x 6 to 11) once the doll game is won, and the door to 2_8 (4, 3) that locks then.</summary>
		private static void Room_2_1(GameObject _map)
		{
			csEventTileMap_2_1 room = _map.AddComponent<csEventTileMap_2_1>();
			room.mDollObject1 = Sprite("Doll1", _map, 6, 7);
			room.mDollObject2 = Sprite("Doll2", _map, 7, 7);
			room.mDollObject3 = Sprite("Doll3", _map, 8, 7);
			room.mDollObject4 = Sprite("Doll4", _map, 9, 7);
			room.mDollObject5 = Sprite("Doll5", _map, 10, 7);
			room.mDollObject6 = Sprite("Doll6", _map, 11, 7);
			// Open by default; the room rekeys it.
			room.mDoorObject = LockedDoor(_map, 4, 3, "default");
			Put<csEvent_2_1_Picture>(_map, 16, 3);
			Put<csEvent_2_1_doll>(_map, 7, 4).mDollObject = Sprite("DollPiece", _map, 7, 4);
		}

		/// <summary>The aisle: the paper (8, 16) beside the door from 2_1, the glass in the carpet (9, 12)
		/// and (9, 13), the stone statue (11, 10).</summary>
		private static void Room_2_2(GameObject _map)
		{
			csEventTileMap_2_2 room = _map.AddComponent<csEventTileMap_2_2>();
			room.mGlassesObject1 = Sprite("Glass1", _map, 9, 12);
			room.mGlassesObject2 = Sprite("Glass2", _map, 9, 13);
			room.mStoneStatu = Sprite("StoneStatue", _map, 11, 10);
			Put<csEvent_2_2_message>(_map, 8, 16).mMessageObject = Sprite("Paper", _map, 8, 16);
		}

		/// <summary>The corridor from 2_2 (0, 4) to 2_4 (26, 7): three pictures on the top wall (4, 3),
		/// (8, 3), (12, 3); the spear in the wall (16, 3), whose short thrust takes (16, 4) and whose long
		/// one (16, 5) to (16, 7) once the book has fallen; the book on the shelf (20, 3), which falls
		/// when she crosses column 20 (rows 4 to 7) after the hall is cleared.</summary>
		private static void Room_2_3(GameObject _map)
		{
			csEventTileMap_2_3 room = _map.AddComponent<csEventTileMap_2_3>();
			room.mDropBook = Sprite("Book", _map, 20, 3);
			room.mKillTrick = Sprite("Spear", _map, 16, 3);
			for (int i = 0; i < 3; i++)
			{
				csEvent_2_3_picture picture = Put<csEvent_2_3_picture>(_map, 4 + 4 * i, 3);
				picture.mMessagePrev = "event_script_2_3_type_" + (2 * i + 1);
				picture.mMessageNext = "event_script_2_3_type_" + (2 * i + 2);
			}
			PassTile(_map, 16, 4, "KillShort");
			for (int y = 4; y <= 7; y++)
			{
				PassTile(_map, 20, y, "DropBook");
				if (y > 4)
					PassTile(_map, 16, y, "KillLong");
			}
		}

		/// <summary>The gargoyle (4, 5) before the door from 2_3.</summary>
		private static void Room_2_4(GameObject _map)
		{
			Put<csEvent_2_4_gargoyle>(_map, 4, 5).mGargoyleObject = Sprite("Gargoyle", _map, 4, 5);
		}

		/// <summary>The monkey king (10, 6) above the door from 2_6, four monkeys in their trees on row 8
		/// (6, 8), (8, 8), (12, 8), (14, 8); the third is the one, which the room kills.</summary>
		private static void Room_2_5(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_2_5>();
			Put<csEvent_2_5_monkey_king>(_map, 10, 6);
			Sprite("MonkeyKing", _map, 10, 6).AddComponent<csEvent_2_5_monkey_king_ani>();
			int[] xs = { 6, 8, 12, 14 };
			for (int i = 0; i < xs.Length; i++)
			{
				csEvent_2_5_monkey_tree tree = Put<csEvent_2_5_monkey_tree>(_map, xs[i], 8);
				tree.mTileMap = _map;
				tree.mMonkeyType = "event_script_2_5_type_" + (8 + i);
				if (i == 2)
					tree.mIsCurrect = "YES";
			}
		}

		/// <summary>The element box, its top (6, 7) and bottom (6, 8), across the room from the door to
		/// 2_2.</summary>
		private static void Room_2_7(GameObject _map)
		{
			csEventTileMap_2_7 room = _map.AddComponent<csEventTileMap_2_7>();
			room.mItemBoxTop = Sprite("ElementBoxTop", _map, 6, 7);
			room.mItemBoxBottom = Sprite("ElementBoxBottom", _map, 6, 8);
		}

		/// <summary>The concert hall: the piano (10, 10) before the door from 2_1; the door to 2_9 (0, 8)
		/// opens with the piano key.</summary>
		private static void Room_2_10(GameObject _map)
		{
			csEvent_2_10_piano piano = Put<csEvent_2_10_piano>(_map, 10, 10);
			piano.mPianoObject = Sprite("Piano", _map, 10, 10);
			piano.mDoorTile = LockedDoor(_map, 0, 8, "Event_2_10_piano1");
		}
	}
}
