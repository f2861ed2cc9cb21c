using UnityEngine;

/// <summary>
/// Flower room. Opening the curtain lets the light in and the flower opens; the flower's animator
/// shows its state ("default" shut, "open", "die") and plays "kill" when it stings. The locked door
/// tile is a DOOR keyed on "Event_3_5_Clear", refreshed by the flower when the honey is taken.
/// </summary>
public class csEventTileMap_3_5 : MonoBehaviour
{
	public GameObject mWindowObject;
	public GameObject mThroneObject;
	public GameObject mLockDoorTile;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	// Use this for initialization
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		RefreshState();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void RefreshState()
	{
		Animator windowAni = mWindowObject.GetComponent<Animator>();
		string windowOpen = mInfoController.GetStringData("Event_3_5_Window_Open");
		if(windowOpen == string.Empty)
		{
			windowAni.SetTrigger("default");
		}
		else
		{
			windowAni.SetTrigger("opened");
		}

		string flowerState = mInfoController.GetStringData("Event_3_5_FlowerState");
		if(flowerState == "OPENED")
		{
			SettingAnimationThrone("open");
		}
		else if(flowerState == "DIE")
		{
			SettingAnimationThrone("die");
		}
		else
		{
			SettingAnimationThrone("default");
		}
	}

	/// <summary>
	/// The curtain has already written "Event_3_5_Window_Open". The light opens a shut flower; a
	/// withered one stays withered.
	/// </summary>
	public void OpenWindowAnimation()
	{
		Animator windowAni = mWindowObject.GetComponent<Animator>();
		windowAni.SetTrigger("open");
		AudioController.Play("sound_1_58_bright");

		string flowerState = mInfoController.GetStringData("Event_3_5_FlowerState");
		if(flowerState == string.Empty)
		{
			mInfoController.SetStringData("Event_3_5_FlowerState", "OPENED");
			SettingAnimationThrone("open");
		}
	}

	public void SettingAnimationThrone(string _trigger)
	{
		Animator throneAni = mThroneObject.GetComponent<Animator>();
		throneAni.SetTrigger(_trigger);
	}
}
