using UnityEngine;

/// <summary>
/// Event script for map 2-5. A monkey chosen in csEvent_2_5_monkey_tree reports its mIsCurrect
/// here; the right one is killed ("Event_2_5_MonkeyKill"), and the monkey king then gives the
/// piano key.
/// </summary>
public class csEventTileMap_2_5 : MonoBehaviour {

	private csGameInfoController		mInfoController;

	// Use this for initialization
	void Start () {

		GameObject playObject = GameObject.Find ("PlayGameController");
		mInfoController = playObject.GetComponent<csGameInfoController> ();
	}

	// Update is called once per frame
	void Update () {

	}

	public void SelectedMonkey( string _isCurrect )
	{
		// "NO" is a wrong monkey.
		if (_isCurrect != "NO") {
			mInfoController.SetStringData ("Event_2_5_MonkeyKill", "Y");
		}
	}
}
