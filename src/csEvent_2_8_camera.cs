using UnityEngine;

/// <summary>
/// Empty behaviour. It marks an object that the camera follows in a cut-scene (2_8's tracking
/// object, 5_10's devil).
/// </summary>
public class csEvent_2_8_camera : MonoBehaviour {
	void Start () {
	
	}  

	void Update () {
	}
}
