/*
 * Shows a mirror whose state is the string stored under mEventKey. An empty value means intact and
 * any other value means broken. Clicking plays a click sound and shows mMessageString1 or
 * mMessageString2 depending on that state. Using item_4_9_hammer on the intact mirror plays a
 * crash sound, stores "Y" and calls RefreshState, which swaps which of the three objects are
 * active.
 */
using UnityEngine;
using System;

public class csEvent_4_8_mirror : MonoBehaviour
{
	public string mMessageString1 = string.Empty;
	public string mMessageString2 = string.Empty;
	public GameObject mMirrorObject;
	public GameObject mMirrorBrokenObject1;
	public GameObject mMirrorPiece;
	/// <summary>
	/// mEventKey is the saved-state key, so several mirrors can share this script while keeping
	/// separate states.
	/// </summary>
	public string mEventKey;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
		AudioController.Play("sound_4_74_mirror_click");
		string tempState = mInfoController.GetStringData(mEventKey);
		if (tempState == string.Empty)
		{
			mPlayController.ShowMessagePopup(LO.String(mMessageString1));
		}
		else
		{
			mPlayController.ShowMessagePopup(LO.String(mMessageString2));
		}
	}

	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_4_9_hammer")
		{
			string tempState = mInfoController.GetStringData(mEventKey);
			// The empty check makes the hammer work only once. On an already broken mirror the
			// hammer does nothing.
			if (tempState == string.Empty)
			{
				AudioController.Play("sound_4_78_mirror_crash");
				mInfoController.SetStringData(mEventKey, "Y");
				RefreshState();
			}
		}
	}

	public void MessagePopupClose()
	{
	}

	public void PopupSelectResult(string _selectIndex)
	{
	}

	public void RefreshState()
	{
		string tempState = mInfoController.GetStringData(mEventKey);
		// Exactly one visual set is active: the intact mirror alone, or the broken mirror together
		// with its piece.
		if (tempState == string.Empty)
		{
			mMirrorObject.SetActive(true);
			mMirrorPiece.SetActive(false);
			mMirrorBrokenObject1.SetActive(false);
		}
		else
		{
			mMirrorObject.SetActive(false);
			mMirrorPiece.SetActive(true);
			mMirrorBrokenObject1.SetActive(true);
		}
	}
}
