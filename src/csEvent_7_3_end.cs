/*
 * A component with empty Start and Update methods; it holds no state.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csEvent_7_3_end : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	
	
	}
	
	void Update () 
	{	
	
	}	
}
