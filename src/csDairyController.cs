/*
 * Shows one diary or hint entry in a popup. ShowDairyData reads the MESSAGE, DATE and TITLE keys
 * from the dictionary, so a missing key throws KeyNotFoundException before anything is shown.
 * csHintBaseController.ButtonItemClick builds that dictionary. Closing only deactivates the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csDairyController : MonoBehaviour {
	
	public UILabel				mMessage;
	public UILabel				mDate;
	public UILabel				mTitle;
	
	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void ShowDairyData(Dictionary<string,string> _container)
	{
		AudioController.Play("sound_0_09_ui_click");
		string bodyText = _container["MESSAGE"];
		string dateText = _container["DATE"];
		string titleText = _container["TITLE"];
		
		mMessage.text = bodyText;
		mDate.text = dateText;
		mTitle.text = titleText;
		
		gameObject.SetActive(true);
	}
	
	public void ButtonActionClose()
	{
		AudioController.Play("sound_0_09_ui_click");
		gameObject.SetActive(false);
	}
}
