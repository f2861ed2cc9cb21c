/*
 * Caches the play and info controllers from the object named PlayGameController in Start. The
 * event, item-use, popup-close and popup-select handlers all return without any effect.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csEvent_7_1_door : MonoBehaviour {
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent(string _option)
	{
	}
	
	public void ItemUseForTileObject(string _key)
	{
		
	}
	
	
	public void MessagePopupClose()
	{
		
	}
	
	public void PopupSelectResult(string _selectIndex)
	{
		
	}
}
