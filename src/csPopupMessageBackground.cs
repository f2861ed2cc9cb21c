using UnityEngine;

/// <summary>
/// Receives the animation event from the popup background and forwards it to the message
/// controller.
/// </summary>
public class csPopupMessageBackground : MonoBehaviour 
{
	public csPopupMessage		mMessageController;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void StartAnimationDone()
	{
		mMessageController.StartAnimationDone();
	}
}
