/*
 * Works like the plain mirror, keyed by mEventKey, with four differences. Start calls RefreshState
 * so the visuals match the saved state on load. The click text comes from a csItemHaveEvent on the
 * same object. Breaking the mirror consumes one hammer. The broken state also asks that
 * csItemHaveEvent to refresh its tile state.
 */
using UnityEngine;
using System;

public class csEvent_4_8_mirrordoor : MonoBehaviour
{
	public GameObject mMirrorObject;
	public GameObject mMirrorBrokenObject1;
	public GameObject mMirrorPiece;
	public string mEventKey;
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		// This runs after the controllers are resolved, because RefreshState reads the saved flag
		// through mInfoController.
		RefreshState();
	}
	
	public void StartCustomEvent(string _option)
	{
		AudioController.Play("sound_4_74_mirror_click");
		
		// A csItemHaveEvent must be on this same GameObject, both here and in the broken branch of
		// RefreshState.
		csItemHaveEvent tempItemHaveEvent = gameObject.GetComponent <csItemHaveEvent>();
		mPlayController.ShowMessagePopup(LO.String(tempItemHaveEvent.mEventCurrentInfo));
	}
	
	public void ItemUseForTileObject(string _key)
	{
		if (_key == "item_4_9_hammer")
		{
			string tempState = mInfoController.GetStringData(mEventKey);
			// An empty state means not yet broken. The check keeps a second hammer use from
			// consuming another hammer.
			if (tempState == string.Empty)
			{
				AudioController.Play("sound_4_78_mirror_crash");
				mInfoController.SubItemCount("item_4_9_hammer", "1");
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

			// This refresh only happens in the broken branch. An intact mirror leaves
			// csItemHaveEvent untouched.
			csItemHaveEvent tempItemHaveEvent = gameObject.GetComponent <csItemHaveEvent>();
			tempItemHaveEvent.RefreshEventTileState();
		}
	}
}
