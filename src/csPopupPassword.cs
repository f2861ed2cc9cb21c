/*
 * Numeric password pad: each digit button appends to mStrPassWord up to mMaxLength and mirrors it
 * on mCurrentLabel. ShowPassWordPopup resets the entry and the listener. Done hands the digits to
 * the listener while Close discards them, and both restore the play keypad and hide the pad.
 */
using UnityEngine;

public class csPopupPassword : MonoBehaviour 
{
	public GameObject			mListenerObject;
	public UILabel				mCurrentLabel;
	/// <summary>
	/// Upper limit on digits, set by each ShowPassWordPopup; with zero or less every digit press is
	/// ignored.
	/// </summary>
	public int					mMaxLength;

	public string				mStrPassWord = string.Empty;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ButtonAction1()
	{
		AddKey("1");
	}

	public void ButtonAction2()
	{
		AddKey("2");
	}

	public void ButtonAction3()
	{
		AddKey("3");
	}

	public void ButtonAction4()
	{
		AddKey("4");
	}

	public void ButtonAction5()
	{
		AddKey("5");
	}

	public void ButtonAction6()
	{
		AddKey("6");
	}

	public void ButtonAction7()
	{
		AddKey("7");
	}

	public void ButtonAction8()
	{
		AddKey("8");
	}

	public void ButtonAction9()
	{
		AddKey("9");
	}

	public void ButtonAction0()
	{
		AddKey("0");
	}

	public void ButtonActionClose()
	{
		// Assumes a "PlayGameController" object exists in the scene.
		GameObject mainController = GameObject.Find("PlayGameController");
		
		csPlayGameController playController = mainController.GetComponent<csPlayGameController>();
		
		playController.ShowKeyPad();

		gameObject.SetActive(false);

		AudioController.Play ("sound_0_09_ui_click");
	}

	/// <summary>
	/// The listener, if one was given, gets ClosePasswordListener with the entered digits, which
	/// may be empty.
	/// </summary>
	public void ButtonActionDone()
	{		
		GameObject mainController = GameObject.Find("PlayGameController");
		
		csPlayGameController playController = mainController.GetComponent<csPlayGameController>();
		
		playController.ShowKeyPad();

		gameObject.SetActive(false);
		
		if(mListenerObject != null)
		{
			mListenerObject.SendMessage("ClosePasswordListener", mStrPassWord);
		}

		AudioController.Play ("sound_0_09_ui_click");
	}

	public void ButtonActionDelete()
	{
		// Deleting from an empty entry does nothing and plays no sound.
		if(mStrPassWord.Length > 0)
		{
			mStrPassWord = mStrPassWord.Substring(0, mStrPassWord.Length - 1);

			mCurrentLabel.text = mStrPassWord;

			AudioController.Play ("sound_0_09_ui_click");
		}
	}

	private void AddKey(string _key)
	{
		// The click plays even when the digit is refused because the entry is full.
		AudioController.Play ("sound_0_09_ui_click");

		// Example: with mMaxLength 4 and "1234" entered, pressing 5 leaves the entry at "1234".
		if(mStrPassWord.Length >= mMaxLength)
		{
			return;
		}

		mStrPassWord += _key;
		
		mCurrentLabel.text = mStrPassWord;
	}

	public void ShowPassWordPopup(int _maxLength, GameObject _listener = null)
	{
		// Clears the previous entry, so digits never carry over from one popup to the next.
		mMaxLength = _maxLength;

		mStrPassWord = string.Empty;

		mCurrentLabel.text = mStrPassWord;

		mListenerObject = _listener;

		gameObject.SetActive(true);
	}

	public void StartAnimationDone()
	{

	}
}
