/*
 * Sets up a floor-two map when it starts. It gathers six doll objects into one list and shows or
 * hides all of them depending on the Event_2_8_clear flag. When that flag is set, it also points
 * the door's event at a locked state, and it picks the floor BGM from the Event_2_10_piano2 flag.
 * SettingDoneListener shows a popup once after Event_2_8_clear is set, using
 * Event_2_1_AllClear_Message as the guard.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;//use ICollection<T>

public class csEventTileMap_2_1 : MonoBehaviour 
{
	public GameObject mDollObject1;
	public GameObject mDollObject2;
	public GameObject mDollObject3;
	public GameObject mDollObject4;
	public GameObject mDollObject5;
	public GameObject mDollObject6;
	
	private csGameInfoController mInfoController;

	public GameObject mDoorObject;
    public List<GameObject> mDollContainer = new List<GameObject>();
	// Use this for initialization
	void Start () 
	{
		// InitData fills mDollContainer first so both loops below see all six dolls.
		InitData();
		GameObject pController = GameObject.Find("PlayGameController");
		mInfoController = pController.GetComponent<csGameInfoController>();

		string sNowState = mInfoController.GetStringData("Event_2_8_clear");
		// An empty string means the flag has never been set, and any non-empty value counts as
		// cleared.
		if(sNowState == string.Empty)
		{
			foreach(GameObject ObjDoll in mDollContainer)
				ObjDoll.SetActive(false);
		}
		else
		{
			foreach(GameObject ObjDoll in mDollContainer)
				ObjDoll.SetActive(true);
			
			csItemHaveEvent door = mDoorObject.GetComponent<csItemHaveEvent>();
			door.mEventKey = "Event_2_8_doorIs_Lock_end";
			door.mEventState = "LOCK";
		}


		string sPianoClear = mInfoController.GetStringData("Event_2_10_piano2");
		if(sPianoClear == string.Empty)
		{
			csBGMManager.GetInstance().PlayBGM("BGM_floor_2");
		}
		else
		{
			csBGMManager.GetInstance().PlayBGM("BGM_floor_2_Op40");
		}
	}


	public void SettingDoneListener()
	{

		string sIsEvenMessage = mInfoController.GetStringData("Event_2_8_clear");
		if(sIsEvenMessage != string.Empty)
		{
			string sIsEnd = mInfoController.GetStringData("Event_2_1_AllClear_Message");
			// The flag is set to Y before the popup is shown, so later calls skip this block and
			// the message appears once per saved state.
			if(sIsEnd == string.Empty)
			{
				mInfoController.SetStringData("Event_2_1_AllClear_Message","Y");
				GameObject pController = GameObject.Find("PlayGameController");
				csPlayGameController pPlayController = pController.GetComponent<csPlayGameController>();
				pPlayController.ShowMessagePopup(LO.String("event_object_when_sound_open"), null, string.Empty);					
			}
		}
	}
	
	
	public void InitData()
	{
		mDollContainer.Add(mDollObject1);
		mDollContainer.Add(mDollObject2);
		mDollContainer.Add(mDollObject3);
		mDollContainer.Add(mDollObject4);
		mDollContainer.Add(mDollObject5);
		mDollContainer.Add(mDollObject6);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
