/*
 * Attaches no behaviour, since Start and Update are empty.
 */
using UnityEngine;

public class csEvent_1_1_save : MonoBehaviour {
	void Start () {
	
	}  

	void Update () {
	}
}
