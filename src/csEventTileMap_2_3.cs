/*
 * Runs the falling-book and spear traps of a floor-two map. Start caches the controllers, copies
 * Event_2_arthall_clear into mState and hides the trap, and if the book already fell it shows the
 * book in its resting pose. ReceiveEventMessage routes DropBook, KillShort and KillLong to the
 * checks below. The book drops only after the art hall flag is set, the short trap kills whenever
 * it is not already shown, and the long trap needs both the art hall flag and the dropped book.
 */
using UnityEngine;

public class csEventTileMap_2_3 : MonoBehaviour 
{
	public GameObject mDropBook;
	public GameObject mKillTrick;

	public GameObject mGameController;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;


	/// <summary>
	/// Read once in Start, so the checks below do not see a change to Event_2_arthall_clear made
	/// while this map is loaded.
	/// </summary>
	public string mState = string.Empty;

	// Use this for initialization
	void Start () 
	{
		mKillTrick.SetActive(false);
		mGameController = GameObject.Find("PlayGameController");
		mPlayController = mGameController.GetComponent<csPlayGameController>();
		mInfoController = mGameController.GetComponent<csGameInfoController>();


		mState = mInfoController.GetStringData("Event_2_arthall_clear");

		string isBookDroped = mInfoController.GetStringData("Event_2_3_IsBookDroped");

		if(isBookDroped == string.Empty)
		{
			mDropBook.SetActive(false);
		}
		else
		{
			mDropBook.SetActive(true);
			Animator mAni = mDropBook.GetComponent<Animator>();
			mAni.SetTrigger("default");
		}
	}


	public void ReceiveEventMessage(string _msg = null)
	{
		Debug.Log("Default Tile Event -> " +_msg);
		// Any other message, including null, is only logged.
		if (_msg == "DropBook")
		{
			IsCheckDropBook();			
		}
		else if (_msg == "KillShort")
		{
			IsCheckKillShort();			
		}
		else if (_msg == "KillLong")
		{
			IsCheckKillLong();
		}
	}


	public void IsCheckDropBook()
	{
		if (mState != string.Empty) 
		{
			string isBookDroped = mInfoController.GetStringData("Event_2_3_IsBookDroped");

			mDropBook.SetActive(true);
			Animator mAni = mDropBook.GetComponent<Animator>();

			if(isBookDroped == string.Empty)
			{
				mInfoController.SetStringData("Event_2_3_IsBookDroped", "Y");
				// The flag is stored first so the drop animation and sound play only the first
				// time; later calls show the book in its default pose.
				mAni.SetTrigger("drop");					
				AudioController.Play("sound_2_25_books_falling");
			}
			else
			{
				mAni.SetTrigger("default");
			}
		}
		else
		{
			mDropBook.SetActive(false);
		}
	}

	public void IsCheckKillShort()
	{
		// An active trap means it has already fired, so a second KillShort neither replays the
		// sounds nor kills again.
		if (mKillTrick.activeSelf == true) 
		{
			return;
		}

		AudioController.Play("sound_2_20_spear");
		AudioController.Play("sound_2_21_stab", 100.0f, 0.5f,0.0f);

		mKillTrick.SetActive(true);
		Animator mAni = mKillTrick.GetComponent<Animator>();
		mAni.SetTrigger("short");

		GameObject pObject = mPlayController.mPlayerObject;
		csCharacterController Cc = pObject.GetComponent<csCharacterController>();

		Cc.CharacterDie("Default", 0.5f);
	}

	public void IsCheckKillLong()
	{
		string isBookDroped = mInfoController.GetStringData("Event_2_3_IsBookDroped");
		if (mState != string.Empty && isBookDroped == "Y") 
		{			
			AudioController.Play("sound_2_20_spear");
			AudioController.Play("sound_2_21_stab", 100.0f, 0.5f,0.0f);
			mKillTrick.SetActive(true);
			Animator mAni = mKillTrick.GetComponent<Animator>();
			mAni.SetTrigger("long");
			GameObject pObject = mPlayController.mPlayerObject;
			csCharacterController pCc = pObject.GetComponent<csCharacterController>();
			pCc.CharacterDie("Default", 0.5f);
		}
	}
}
