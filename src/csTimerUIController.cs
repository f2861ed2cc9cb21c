/*
 * Countdown shown as minutes and seconds. TimerLoop ticks once a second by scheduling itself with
 * Invoke, and at zero it sends TimerIsDoneListener to the listener and hides the timer.
 */
using UnityEngine;

public class csTimerUIController : MonoBehaviour 
{
	public UILabel						mCountLabel;

	public GameObject					mListener;
	
	public int							mTimeCount;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void ShowTimer(int _seconds, GameObject _listener)
	{
		mListener = _listener;

		mTimeCount = _seconds;

		gameObject.SetActive(true);

		CurrentLabelRefresh();

		// Cancels pending ticks so a restart never runs two countdowns.
		CancelInvoke("TimerLoop");
	
		Invoke("TimerLoop", 1.0f);
	}

	public void TimerLoop()
	{
		// Example: started at 2, the first tick shows "00:01"; the second reaches 0, shows
		// "00:00", notifies and closes.
		mTimeCount--;

		if(mTimeCount > 0)
		{
			CurrentLabelRefresh();

			Invoke("TimerLoop", 1.0f);
		}
		else
		{
			CurrentLabelRefresh();

			Invoke("TimerLoop", 1.0f);

			mListener.SendMessage("TimerIsDoneListener");

			mListener = null;

			// TimerClose cancels the tick scheduled just above, so the loop stops here.
			TimerClose();
		}
	}

	public void TimerClose()
	{
		CancelInvoke("TimerLoop");

		gameObject.SetActive(false);
	}

	public void ResumeTimer(GameObject _listener)
	{
		// A finished timer cannot be resumed.
		if (mTimeCount <= 0) {
						
			return;
				}
		
		mListener = _listener;

		gameObject.SetActive(true);


		
		CurrentLabelRefresh();
		
		CancelInvoke("TimerLoop");
		
		Invoke("TimerLoop", 1.0f);
		
	}

	public void CurrentLabelRefresh()
	{
		int minutes = (mTimeCount / 60);
		
		int seconds = (mTimeCount % 60);
		
		// D2 pads to two digits: 125 seconds shows "02:05".
		string minuteString = string.Format("{0:D2}", minutes);

		string secondString = string.Format("{0:D2}", seconds);
		
		mCountLabel.text = minuteString + ":" + secondString;
	}
}
