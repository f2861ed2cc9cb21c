using UnityEngine;

/// <summary>
/// The on-screen pad. mState is the direction whose button is held ("UP", "DOWN", "LEFT",
/// "RIGHT"), or "Default" when none is. Each button calls its ButtonPress method when pressed and
/// ButtonRelease when let go.
/// </summary>
public class csGameJoyPadController : MonoBehaviour 
{
	public string						mState = "Default";

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	// A hidden pad holds no button.
	void OnDisable ()
	{
		mState = "Default";
	}

	public void ButtonPressUp()
	{
		mState = "UP";
	}

	public void ButtonPressDown()
	{
		mState = "DOWN";
	}

	public void ButtonPressLeft()
	{
		mState = "LEFT";
	}

	public void ButtonPressRight()
	{
		mState = "RIGHT";
	}

	public void ButtonRelease()
	{
		mState = "Default";
	}
}
