using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

/// <summary>
/// Forwards a click as ButtonActionListener(mIndex) to the listener; with no listener nothing
/// happens.
/// </summary>
public class csDefaultButtonListener : MonoBehaviour {
	public string mIndex = "0";
	public GameObject mListener;
	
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
		if(null != mListener)
		{
			mListener.SendMessage("ButtonActionListener",mIndex);
		}
	}
}
