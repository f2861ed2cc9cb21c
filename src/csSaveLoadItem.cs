/*
 * One slot row of the save/load list; a press sends ButtonActionState with its slot index to the
 * controller object set by csSaveLoadController.
 */
using UnityEngine;

public class csSaveLoadItem : MonoBehaviour 
{
	public UILabel 						mTitleLabel;
	public UISprite 					mCharaterSprite;
	public UILabel 						mPositionLabel;
	public UILabel 						mTimeLabel;

	public UISprite						mButtonSprite;

	public GameObject					mControllerObj;

	public string						mCurrentIndex = "0";

	/// <summary>
	/// Set false for empty slots in load mode, and presses then do nothing.
	/// </summary>
	public bool							mEnableState = true;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ButtonAction()
	{
		if(mControllerObj != null && mEnableState)
		{
			mControllerObj.SendMessage("ButtonActionState", mCurrentIndex);
		}
	}
}
