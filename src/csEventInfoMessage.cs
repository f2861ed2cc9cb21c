/*
 * Shows a message popup through a play controller and can also play a sound, timing the two with
 * Invoke. When a sound name is set, mPrevMessage picks the order: true shows the message at once
 * and delays the sound by mDelayTimer, while false plays the sound at once and delays the message.
 */
using UnityEngine;

public class csEventInfoMessage : MonoBehaviour
{
	public csPlayGameController mController;
	public bool mPrevMessage = false;
	public float mDelayTimer = 0.0f;
	
    public string mMessage = string.Empty;
    public string mSoundString = string.Empty;
	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
	}

	public void ShowMessageEvent(csPlayGameController _controller)
	{
		mController = _controller;
		
        // With an empty sound string only the message is scheduled, so PlaySound never runs.
        if(mSoundString == string.Empty)
        {
            Invoke("ShowMessage", 0);
        }
        else
        {
            if(mPrevMessage == true)
            {
                Invoke("ShowMessage", 0);
                Invoke("PlaySound", mDelayTimer);
            }
            else
            {
                Invoke("ShowMessage", mDelayTimer);
                Invoke("PlaySound", 0);
            }
        }
	}
	
	public void ShowMessage()
	{
        if(mController != null)
        {
            mController.ShowMessagePopup(LO.String(mMessage), null, string.Empty);
        }
	}
 
 	public void PlaySound()
	{
        AudioController.Play(mSoundString);
	}   
}
