using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class csEvent_2_5_monkey_king_ani : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
