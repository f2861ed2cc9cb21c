// The start's part of the editor: the rooms of floors 3 and 4 and the hidden ending's last room,
// each laid out on its placeholder map with the objects, fields and animation clips that its
// scripts bind.
using UnityEngine;

namespace GameHost
{
	public static partial class Rooms
	{
		/// <summary>The shadow (9, 6) between the doors: it shows when she crosses x 11 (rows 7 to 9)
		/// coming from 3_1, and hides by the door to 3_5, on row 5 (x 5 to 7).</summary>
		private static void Room_3_2(GameObject _map)
		{
			_map.AddComponent<csEventTileMap_3_2>().mShadowObject = Sprite("Shadow", _map, 9, 6);
			for (int i = 0; i < 3; i++)
			{
				PassTile(_map, 11, 7 + i, "ShowShadow");
				PassTile(_map, 5 + i, 5, "HideShadow");
			}
		}

		/// <summary>The queen bee's hole (4, 8) and the locked book (6, 8).</summary>
		private static void Room_3_7(GameObject _map)
		{
			Put<csEvent_3_7_queenhole>(_map, 4, 8);
			Put<csEvent_3_7_book>(_map, 6, 8);
		}

		/// <summary>The bookshelf (3, 4) and the cane (5, 5).</summary>
		private static void Room_3_8(GameObject _map)
		{
			Put<csEvent_3_8_book>(_map, 3, 4);
			Put<csEvent_3_8_cane>(_map, 5, 5);
		}

		/// <summary>The mirror (6, 4) and the mirror before the door to 4_10 (3, 4), which the hammer
		/// breaks open; each shows its whole glass or its broken frame and a piece on the floor.</summary>
		private static void Room_4_8(GameObject _map)
		{
			csEvent_4_8_mirror mirror = Put<csEvent_4_8_mirror>(_map, 6, 4);
			mirror.mEventKey = "Event_4_8_Mirror_Broken";
			mirror.mMessageString1 = "event_script_4_8_type_1";
			mirror.mMessageString2 = "event_script_4_8_type_2";
			mirror.mMirrorObject = Sprite("Mirror", _map, 6, 4);
			mirror.mMirrorBrokenObject1 = Sprite("MirrorBroken", _map, 6, 4);
			mirror.mMirrorPiece = Sprite("MirrorPiece", _map, 7, 5);
			mirror.mMirrorBrokenObject1.SetActive(false);
			mirror.mMirrorPiece.SetActive(false);

			GameObject doorTile = LockedDoor(_map, 3, 4, "Event_4_8_MirrorDoor_Broken");
			doorTile.GetComponent<csTileInfo>().mHaveEvent = true;
			doorTile.GetComponent<csItemHaveEvent>().mEventCurrentInfo = "event_script_4_8_type_3";
			csEvent_4_8_mirrordoor door = doorTile.AddComponent<csEvent_4_8_mirrordoor>();
			door.mEventKey = "Event_4_8_MirrorDoor_Broken";
			door.mMirrorObject = Sprite("MirrorDoor", _map, 3, 4);
			door.mMirrorBrokenObject1 = Sprite("MirrorDoorBroken", _map, 3, 4);
			door.mMirrorPiece = Sprite("MirrorDoorPiece", _map, 4, 5);
		}

		/// <summary>The hidden ending: she is hidden at (11, 17); the camera follows the tracking
		/// object (11, 10) between the devil (9, 10) and the girl (13, 10).</summary>
		private static void Room_9_1(GameObject _map)
		{
			csEventTileMap_9_1 room = _map.AddComponent<csEventTileMap_9_1>();
			room.mTrackingObject = Sprite("Tracking", _map, 11, 10);
			room.mTrackingAnimator = room.mTrackingObject.GetComponent<Animator>();
			room.mDevilAnimator = Sprite("Devil", _map, 9, 10).GetComponent<Animator>();
			room.mGirlAnimator = Sprite("Girl", _map, 13, 10).GetComponent<Animator>();
		}
	}
}
