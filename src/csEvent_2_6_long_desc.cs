/*
 * Plays a statue sound and shows three fixed texts in a single user message popup, passing no
 * target object and an empty tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_2_6_long_desc : MonoBehaviour {

	public void StartCustomEvent( string _option )
	{
		
		AudioController.Play ("sound_2_64_statue");
		
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		
		csPlayGameController playController = gameControllerObject.GetComponent<csPlayGameController> ();

		List<string> messageList = new List<string> ();

		messageList.Add (LO.String ("event_script_2_6_type_1"));
		messageList.Add (LO.String ("event_script_2_6_type_2"));
		messageList.Add (LO.String ("event_script_2_6_type_3"));

		playController.ShowUserMessagePopup (messageList , null , string.Empty);
	}
	
}
