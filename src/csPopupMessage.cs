/*
 * Drives a typewriter-style dialog box that shows queued strings one character at a time, either
 * as a plain message or as a character line with a portrait and speaker name. A Show method fills
 * mMessageContainer, sets mCharMode and the listener, and fires the "show" trigger. Typing starts
 * only when StartAnimationDone runs, and csPopupMessageBackground forwards that call here.
 * TryToShowString then runs every 0.02 seconds, and each MessageButtonAction either completes the
 * current string or drops it and starts the next. When the queue empties, the popup hides, the
 * play keypad is shown again and the listener is told by SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;

public class csPopupMessage : MonoBehaviour 
{
	public UILabel					mMessageLabel;

	/// <summary>
	/// Copy of the string being typed; TryToShowString refreshes it from the head of
	/// mMessageContainer on every tick.
	/// </summary>
	public string					mCurrentString = string.Empty;

	/// <summary>
	/// Queue of pending strings; index 0 is the one on screen, and it is removed only after it has
	/// been fully shown.
	/// </summary>
	public List<string>				mMessageContainer = new List<string>();

	/// <summary>
	/// Sent with MessagePopupCloseTag when non-empty; an empty tag makes the close notice
	/// MessagePopupClose instead.
	/// </summary>
	public string					mResultTag = string.Empty;

	/// <summary>
	/// Picks which label is typed into and which widgets StartAnimationDone turns on: mCharLabel
	/// with portrait and name when true, mMessageLabel alone when false.
	/// </summary>
	public bool						mCharMode;

	public UILabel					mCharLabel;
	public UILabel					mCharName;
	public UISprite					mCharSprite;
	public GameObject				mListener;
	public Animator					mBgAnimator;
	/// <summary>
	/// Speaker keys into mPlayInfoContainer, kept parallel to mMessageContainer in character mode
	/// so that index 0 names the speaker of the current line.
	/// </summary>
	public List<string>				mInfoContainer = new List<string> ();

	/// <summary>
	/// Maps a speaker key to a localized name and a sprite name, filled once in Start; any key
	/// looked up that is not here throws KeyNotFoundException.
	/// </summary>
	public Dictionary<string, CharacterInfoData> mPlayInfoContainer = new Dictionary<string, CharacterInfoData>();
	// Use this for initialization
	void Start () 
	{
		// Variants of one speaker share the same localized name and differ only in sprite; keys
		// must stay distinct because Dictionary.Add throws on a duplicate.
		mPlayInfoContainer.Add("DOROCY", CreateCharInfoData(LO.SysString("sys_event_script_type_26"), "ui_gameplay_dorosi_picture"));
		mPlayInfoContainer.Add("DOROCY_FRIGHT", CreateCharInfoData(LO.SysString("sys_event_script_type_26"), "ui_gameplay_dorosi_fright"));
		mPlayInfoContainer.Add("DOROCY_DIFFICULT", CreateCharInfoData(LO.SysString("sys_event_script_type_26"), "ui_gameplay_dorosi_difficult"));
		mPlayInfoContainer.Add("DOROCY_HAPPY", CreateCharInfoData(LO.SysString("sys_event_script_type_26"), "ui_gameplay_dorosi_happy"));
		mPlayInfoContainer.Add("DOROCY_HAPPYSAD", CreateCharInfoData(LO.SysString("sys_event_script_type_26"), "ui_gameplay_dorosi_happysad"));
		mPlayInfoContainer.Add("DOROCY_SAD", CreateCharInfoData(LO.SysString("sys_event_script_type_26"), "ui_gameplay_dorosi_sad"));
		mPlayInfoContainer.Add("DOROCY_TERRIBLE", CreateCharInfoData(LO.SysString("sys_event_script_type_26"), "ui_gameplay_dorosi_terrible"));

		mPlayInfoContainer.Add("DEVIL", CreateCharInfoData(LO.SysString("sys_event_script_type_27"), "ui_gameplay_su_happy1"));
		mPlayInfoContainer.Add("DEVIL_HAPPY", CreateCharInfoData(LO.SysString("sys_event_script_type_27"), "ui_gameplay_su_happy2"));

		mPlayInfoContainer.Add("ENDING_DEVIL", CreateCharInfoData(LO.SysString("sys_event_script_type_28"), "ui_gameplay_su_happy1"));
		mPlayInfoContainer.Add("ENDING_DEVIL_HAPPY", CreateCharInfoData(LO.SysString("sys_event_script_type_28"), "ui_gameplay_su_happy2"));

		mPlayInfoContainer.Add("HORROGIRL", CreateCharInfoData(LO.SysString("sys_event_script_type_29"), "ui_gameplay_ghost"));
		mPlayInfoContainer.Add("SLAVE", CreateCharInfoData(LO.SysString("sys_event_script_type_30"), "ui_gameplay_maid"));
		mPlayInfoContainer.Add("FATHER", CreateCharInfoData(LO.SysString("sys_event_script_type_31"), "ui_gameplay_papa_picture"));
		mPlayInfoContainer.Add("MOTHER", CreateCharInfoData(LO.SysString("sys_event_script_type_32"), "ui_gameplay_dorosimom_picture"));
		mPlayInfoContainer.Add("DEVIL_GIRL", CreateCharInfoData(LO.SysString("sys_event_script_type_33"), "ui_gameplay_demon_picture"));
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ShowMessagePopup(string _message, GameObject _listener = null, string _tag = "")
	{
		mResultTag = _tag;
		mCharMode = false;
		mListener = _listener;
		mMessageLabel.gameObject.SetActive(true);
		mCharLabel.gameObject.SetActive(false);
		mCharSprite.gameObject.SetActive(false);
		mCharName.gameObject.SetActive(false);
		// Cleared so the length check in MessageButtonAction and the typing in TryToShowString
		// both start from zero characters.
		mMessageLabel.text = string.Empty;
		mMessageContainer.Clear();
		mMessageContainer.Add(_message);
		gameObject.SetActive(true);
		mBgAnimator.SetTrigger("show");
	}

	public void ShowUserMessagePopup(List<string> _container, GameObject _listener = null, string _tag = "")
	{
		mResultTag = _tag;
		mCharMode = false;
		mListener = _listener;
		mMessageLabel.gameObject.SetActive(true);
		mCharLabel.gameObject.SetActive(false);
		mCharSprite.gameObject.SetActive(false);
		mCharName.gameObject.SetActive(false);
		mMessageLabel.text = string.Empty;
		mMessageContainer.Clear();
		for(int i = 0; i < _container.Count; ++i)
		{
			mMessageContainer.Add(_container[i]);
		}
		gameObject.SetActive(true);
		mBgAnimator.SetTrigger("show");
	}

	public void MessageButtonAction()
	{
		// A press while typing is still running jumps to the full text; only a press on a fully
		// shown string advances. Example: goal "Hello" with label "He" gives lengths 5 and 2, so
		// the label becomes "Hello" and the queue is untouched.
		UILabel targetLabel = mCharMode ? mCharLabel : mMessageLabel;

		// Throws if the queue is empty, so this may only be reached while a Show method has queued
		// text.
		string goalString = mMessageContainer[0];
		
		if(goalString.Length != targetLabel.text.Length)
		{
			CancelInvoke("TryToShowString");
			
			targetLabel.text = goalString;
			
			return;
		}
		
		targetLabel.text = string.Empty;
		
		mMessageContainer.RemoveAt(0);

		// Keeps the speaker queue aligned with the message queue after the head message is
		// dropped.
		if(mInfoContainer.Count > 0 && mCharMode)
		{
			mInfoContainer.RemoveAt(0);
		}
		if( mMessageContainer.Count == 0)
		{
			gameObject.SetActive(false);
			
			// Assumes a "PlayGameController" object exists; GameObject.Find returns null otherwise
			// and the next line would throw.
			GameObject mainController = GameObject.Find("PlayGameController");
			
			csPlayGameController playController = mainController.GetComponent<csPlayGameController>();
			
			playController.ShowKeyPad();

			if(mListener != null)
			{
				if(mResultTag == string.Empty)
				{
					mListener.SendMessage("MessagePopupClose");
				}
				else
				{
					mListener.SendMessage("MessagePopupCloseTag", mResultTag);
				}

				// Cleared so a later popup opened without a listener does not notify this one.
				mListener = null;
				mResultTag = string.Empty;
			}
		}
		else
		{
			// Reuses the start routine to reset the label, restart typing and switch portrait and
			// name to the next speaker.
			StartAnimationDone ();
		}
	}

	public void StartAnimationDone()
	{
		UILabel targetLabel = mCharMode ? mCharLabel : mMessageLabel;

		// Stops any earlier repeating call so two typing loops never append to the same label.
		if(IsInvoking("TryToShowString")) CancelInvoke("TryToShowString");

		targetLabel.text = string.Empty;
		InvokeRepeating("TryToShowString", 0.02f, 0.02f);
		// Shows exactly one of the two layouts according to mCharMode.
		mMessageLabel.gameObject.SetActive(!mCharMode);
		mCharLabel.gameObject.SetActive(mCharMode);
		mCharSprite.gameObject.SetActive(mCharMode);
		mCharName.gameObject.SetActive(mCharMode);

		if(mInfoContainer.Count > 0 && mCharMode)
		{
			CharacterInfoData info = mPlayInfoContainer[mInfoContainer[0]];
			mCharSprite.spriteName = info.mUserPicName;
			mCharName.text = info.mCharName;
		}
	}

	public void TryToShowString()
	{
		UILabel targetLabel = mCharMode ? mCharLabel : mMessageLabel;

		// The repeating call cancels itself only when the queue is empty; once a string is fully
		// shown it keeps firing but leaves the label unchanged.
		if (mMessageContainer.Count > 0) {
			mCurrentString = mMessageContainer [0];
			
			string temp = targetLabel.text;
			
			if (temp.Length < mCurrentString.Length) {
				string buildString = string.Empty;

				// The next character is the one at the position equal to the label's current
				// length.
				string oneChar = mCurrentString.Substring (temp.Length, 1);

				if( oneChar == "[")
				{
					// The 8-character form is tried first; its closing "]" sits 7 characters after
					// "[". Then the 3-character form, "]" 2 characters after "[".
					if( temp.Length + 8 <= mCurrentString.Length)
					{
						// Example: goal "Hi[123456]yo" with "Hi" shown: 2 + 8 = 10 fits in 12, and
						// the character at 9 is "]", so the first 10 characters appear at once and
						// the bracket group is never shown half-typed.
						string lastChars = mCurrentString.Substring(temp.Length + 7, 1);
						
						if( lastChars == "]")
						{
							buildString = mCurrentString.Substring(0, temp.Length+8);
						}					
						else if( mCurrentString.Substring(temp.Length + 2, 1) == "]")
						{
							buildString = mCurrentString.Substring(0, temp.Length+3);
						}
						else
						{
							buildString = mCurrentString.Substring(0, temp.Length+1);
						}
					}
					else if(temp.Length + 3 <= mCurrentString.Length)
					{
						string lastChars = mCurrentString.Substring(temp.Length + 2, 1);
						
						if( lastChars == "]")
						{
							buildString = mCurrentString.Substring(0, temp.Length+3);
						}					
						else
						{
							buildString = mCurrentString.Substring(0, temp.Length+1);
						}
					}
					else
					{
						// A "[" too near the end for either form is typed as a single character.
						buildString = mCurrentString.Substring(0, temp.Length+1);
					}
				}
				else
				{
					buildString = mCurrentString.Substring(0, temp.Length+1);
				}
								
				targetLabel.text = buildString;
			
			}
		} else {
			CancelInvoke("TryToShowString");
		}
	}

	/// <summary>
	/// Single-line character popup; portrait and name come from _playerInfoKey here, and all
	/// widgets stay hidden until StartAnimationDone turns on the character layout.
	/// </summary>
	public void ShowCharacterMessagePopup(string _message, string _playerInfoKey, GameObject _listener = null, string _tag = "")
	{
		mResultTag = _tag;
		CharacterInfoData info = mPlayInfoContainer[_playerInfoKey];
		mCharSprite.spriteName = info.mUserPicName;
		mCharName.text = info.mCharName;
		mListener = _listener;
		mCharLabel.text = string.Empty;
		mCharMode = true;
		mMessageLabel.gameObject.SetActive(false);
		mCharLabel.gameObject.SetActive(false);
		mCharSprite.gameObject.SetActive(false);
		mCharName.gameObject.SetActive(false);
		mMessageContainer.Clear();
		mMessageContainer.Add(_message);
		gameObject.SetActive(true);
		mBgAnimator.SetTrigger("show");
	}

	/// <summary>
	/// Queues every conversation line together with its speaker key, so each press can change both
	/// the text and the portrait.
	/// </summary>
	public void ShowCharacterUserMessagePopup(List<ConversationData> _container, GameObject _listener = null, string _tag = "")
	{
		mResultTag = _tag;
		mListener = _listener;
		mCharLabel.text = string.Empty;
		mCharMode = true;
		mMessageLabel.gameObject.SetActive(false);
		mCharLabel.gameObject.SetActive(false);
		mCharSprite.gameObject.SetActive(false);
		mCharName.gameObject.SetActive(false);
		mMessageContainer.Clear();
		for(int i = 0; i < _container.Count; ++i)
		{
			ConversationData data = _container[i];
			mMessageContainer.Add(data.mMessage);
			// Each line's speaker key goes into mInfoContainer in the same order as its message.
			mInfoContainer.Add(data.mUserType);
		}
		gameObject.SetActive(true);
		mBgAnimator.SetTrigger("show");
	}

	/// <summary>
	/// Factory that pairs a display name with a sprite name.
	/// </summary>
	public CharacterInfoData CreateCharInfoData(string _name, string _fileName)
	{
		CharacterInfoData data = new CharacterInfoData();

		data.mUserPicName = _fileName;
		data.mCharName = _name;

		return data;
	}
}

/// <summary>
/// Display data for one speaker: the sprite name for mCharSprite and the localized name for
/// mCharName.
/// </summary>
public class CharacterInfoData
{
	public string mUserPicName = string.Empty;
	public string mCharName = string.Empty;
}
