using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

/// <summary>
/// Blocking box toggled on and off by callers; it has no animation of its own.
/// </summary>
public class csBlackCoverMainComponent : MonoBehaviour {

	public BoxCollider mCollider;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void HideAction()
	{
		
	}
	
	public void EnableBlockingBox()
	{
		mCollider.enabled = true;
	}
	
	public void DisableBlockingBox()
	{
		mCollider.enabled = false;
	}
}
