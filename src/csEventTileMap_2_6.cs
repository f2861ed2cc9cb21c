/*
 * Checks a floor-two push puzzle made of seven movable objects. Start collects the
 * csMoveableObject component of each of the seven GameObjects into mContainer in a fixed order and
 * reads Event_2_6_Clear into mState. RefreshState tests whether the arrangement is solved. On
 * success it saves the clear flag, plays the unlock sound the first time, and sends
 * RefreshEventTileState to the door object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;//use ICollection<T>


public class csEventTileMap_2_6 : MonoBehaviour 
{
	public GameObject mMoveableObject1;
	public GameObject mMoveableObject2;
	public GameObject mMoveableObject3;
	public GameObject mMoveableObject4;
	public GameObject mMoveableObject5;
	public GameObject mMoveableObject6;
	public GameObject mMoveableObject7;
	
	/// <summary>
	/// The order of this list, from mMoveableObject1 to mMoveableObject7, is the order RefreshState
	/// requires along the row.
	/// </summary>
	public List<csMoveableObject> mContainer = new List<csMoveableObject>();

	public csGameInfoController mInfoController;
	public string mState = string.Empty;

	public GameObject mDoorObject;


	// Use this for initialization
	void Start () 
	{
		csMoveableObject pMoveableObject1 = mMoveableObject1.GetComponent <csMoveableObject>();
		csMoveableObject pMoveableObject2 = mMoveableObject2.GetComponent <csMoveableObject>();
		csMoveableObject pMoveableObject3 = mMoveableObject3.GetComponent <csMoveableObject>();
		csMoveableObject pMoveableObject4 = mMoveableObject4.GetComponent <csMoveableObject>();
		csMoveableObject pMoveableObject5 = mMoveableObject5.GetComponent <csMoveableObject>();
		csMoveableObject pMoveableObject6 = mMoveableObject6.GetComponent <csMoveableObject>();
		csMoveableObject pMoveableObject7 = mMoveableObject7.GetComponent <csMoveableObject>();
		
		mContainer.Add(pMoveableObject1);
		mContainer.Add(pMoveableObject2);
		mContainer.Add(pMoveableObject3);
		mContainer.Add(pMoveableObject4);
		mContainer.Add(pMoveableObject5);
		mContainer.Add(pMoveableObject6);
		mContainer.Add(pMoveableObject7);


		GameObject pGameController = GameObject.Find("PlayGameController");
		mInfoController = pGameController.GetComponent<csGameInfoController>();

		mState = mInfoController.GetStringData("Event_2_6_Clear");
	}
	


	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	public void RefreshState()
	{
		// A clear flag already present at start skips the check entirely; mState is not updated on
		// success here.
		if(mState != string.Empty)
		{
			return;
		}

		bool isSuccess = true;
		int iIndex = 0;
		csMoveableObject pTopTarget = null;

		// Solved means every object has y index 7 and the x indices strictly increase in list
		// order. For example, x values 1, 2, 4, 5, 6, 8, 9, all at y 7, pass. Values 1, 3, 3 fail
		// on the repeated 3, and any object off row 7 fails at once.
		for(int i = 0; i < mContainer.Count; i ++)
		{
			if(i == 0)
			{
				pTopTarget = mContainer[i];
				if(pTopTarget.mCurrentIndex.y == 7)
				{
					continue;
				}
				else
				{
					isSuccess = false;
					break;
				}
			}
			else
			{
				csMoveableObject pTarget2 = mContainer[i];
				if(pTarget2.mCurrentIndex.y == 7)
				{
					if(pTarget2.mCurrentIndex.x > pTopTarget.mCurrentIndex.x)
					{
						pTopTarget = pTarget2;
						continue;
					}
					else
					{
						isSuccess = false;
						break;
					}
				}
				else
				{
					isSuccess = false;
					break;
				}
			}
		}

		if(isSuccess == true)
		{
			Debug.Log("Success Success Success Success Success Success ");
			string isAlreadyDone = mInfoController.GetStringData("Event_2_6_Clear");
			// The flag and the sound are guarded, but the door message is sent on every successful
			// check.
			if(isAlreadyDone != "Y")
			{
				mInfoController.SetStringData("Event_2_6_Clear", "Y");
				AudioController.Play("sound_0_17_door_lock_open");
			}

			mDoorObject.SendMessage("RefreshEventTileState");
		}
		else
		{
			Debug.Log("Failed Failed Failed  ");
		}

	}
}
