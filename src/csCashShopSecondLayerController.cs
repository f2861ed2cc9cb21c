/*
 * Runs a modal message layer for the cash shop. ShowMessage shows only the CLOSE button, and
 * ShowMessageSelect shows YES and NO. Each stores a listener and a type string, then activates the
 * panel. Each button handler hides the panel and sends its own message name to the listener, with
 * the stored type as the argument, so one listener can tell apart the dialogs it opened.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csCashShopSecondLayerController : MonoBehaviour {
	
	public UILabel						mMessageaLabel;
	
	public GameObject					mListener;
	
	public GameObject					mButtonNO;
	public GameObject					mButtonYES;
	public GameObject					mButtonCLOSE;
	
	public string						mCurrentType = string.Empty;
	
	// Use this for initialization
	void Start () 
	{	
		
		
	}
	
	public void ShowMessage(string _message,GameObject _listener = null,string _type = "")
	{
		mButtonNO.SetActive(false);
		mButtonYES.SetActive(false);
		mButtonCLOSE.SetActive(true);
		
		mListener = _listener;
		mMessageaLabel.text = _message;
		mCurrentType = _type;
		gameObject.SetActive(true);
	}
	
	public void ShowMessageSelect(string _message,GameObject _listener = null,string _type = "")
	{
		mButtonNO.SetActive(true);
		mButtonYES.SetActive(true);
		mButtonCLOSE.SetActive(false);
		
		
		mListener = _listener;
		mMessageaLabel.text = _message;		
		mCurrentType = _type;
		gameObject.SetActive(true);
	}
	
	public void ButtonActionNo()
	{
		AudioController.Play("sound_0_09_ui_click");
		gameObject.SetActive(false);
		if(null != mListener)
		{
			// The listener and type are copied and cleared before SendMessage, so a handler that
			// opens a new dialog from inside the callback keeps the new values. The NOTENOUGH
			// follow-ups in the heart and speed controllers do this.
			GameObject objcetRef = mListener;
			string messageType = mCurrentType; 
			mListener = null;
			mCurrentType = string.Empty;
			
			objcetRef.SendMessage("MessageCANCELListener",messageType);
		}
	}
	
	public void ButtonActionOk()
	{
		AudioController.Play("sound_0_09_ui_click");
		gameObject.SetActive(false);
		if(null != mListener)
		{
			GameObject objcetRef = mListener;
			string messageType = mCurrentType; 
			mListener = null;
			mCurrentType = string.Empty;
				
			objcetRef.SendMessage("MessageOKListener",messageType);
		}
	}
	
	public void ButtonActionAccept()
	{
		AudioController.Play("sound_0_09_ui_click");
		gameObject.SetActive(false);
		if(null != mListener)
		{
			GameObject objcetRef = mListener;
			string messageType = mCurrentType; 
			mListener = null;
			mCurrentType = string.Empty;
			
			objcetRef.SendMessage("MessageAcceptListener",messageType);
		}
	}
	
	public void StartAnimationDone()
	{
	}
}
