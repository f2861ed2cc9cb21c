using UnityEngine;

/// <summary>
/// Bedroom with the devil; its flags are shared with 4_11. Once the diary is read
/// ("Event_4_10_Read_Dairy" = "Y"), hiding under the bed starts the drama:
/// "Event_4_10_Enable_PlayEvent" = "Y" and the devil comes in ("first" clip, EventAnimationType1 at
/// its end). Hiding in the wardrobe then lets the devil search and leave ("second" clip,
/// EventAnimationType2); the diary flag turns "N" and the key the devil left shows.
/// </summary>
public class csEventTileMap_4_10 : MonoBehaviour
{
	public GameObject mDevilObject;
	public GameObject mKeyObject;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	// Use this for initialization
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		// Left during the drama: the devil still waits in the room.
		string enterState = mInfoController.GetStringData("Event_4_10_Enable_PlayEvent");
		string readDairy = mInfoController.GetStringData("Event_4_10_Read_Dairy");
		mDevilObject.SetActive(enterState == "Y" && readDairy == "Y");
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void StartDrama()
	{
		mInfoController.SetStringData("Event_4_10_Enable_PlayEvent", "Y");

		mPlayController.SettingEnableKeyPad(false);
		mPlayController.HideKeyPad();

		mDevilObject.SetActive(true);
		Animator devilAni = mDevilObject.GetComponent<Animator>();
		devilAni.SetTrigger("first");

		AudioController.Play("sound_0_16_door_open_close");
	}

	public void PlayerHideDone()
	{
		csCharacterController player = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		player.mPlayerSpriteObject.SetActive(false);

		Animator devilAni = mDevilObject.GetComponent<Animator>();
		devilAni.SetTrigger("second");
	}

	/// <summary>
	/// "1": the devil is in; the heroine may move again to hide. "2": the devil has gone.
	/// </summary>
	public void DevilAnimationDone(string _n)
	{
		if(_n == "1")
		{
			mPlayController.SettingEnableKeyPad(true);
			mPlayController.ShowKeyPad();
		}
		else if(_n == "2")
		{
			mInfoController.SetStringData("Event_4_10_Read_Dairy", "N");
			mDevilObject.SetActive(false);
			mKeyObject.SendMessage("KeyStateCheck");

			csCharacterController player = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
			player.mPlayerSpriteObject.SetActive(true);
			AudioController.Play("sound_1_05_wardrobe_door");

			mPlayController.SettingEnableKeyPad(true);
			mPlayController.ShowKeyPad();
		}
	}
}
