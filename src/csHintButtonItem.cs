/*
 * Forwards a click on one hint row to csHintBaseController with its index string. That controller
 * parses the string and uses it to index the hint container, so it must be a valid numeric
 * position.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csHintButtonItem : MonoBehaviour {
	public UILabel mIndexLabel;
	public UILabel mTitleLabel;
	public csHintBaseController mBaseController;
	public GameObject mCoverObject;
	public string mIndex = "0";
	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void ButtonItemClick()
	{
		mBaseController.ButtonItemClick(mIndex);		
	}
}
