/*
 * Caches references in Start from the object named PlayGameController, including the player object
 * held by csPlayGameController, so that component must be present there; Update has no work.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csEvent_7_2_knife : MonoBehaviour {
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public GameObject mPlayerObject;
	
	// Use this for initialization
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mPlayerObject = mPlayController.mPlayerObject;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		
	}
}
