/*
 * Shows one of two messages, each with an optional sound, depending on whether a stored event key
 * already has a value. Start finds the shared PlayGameController object and caches its play and
 * info controllers, so StartCustomEvent depends on Start having run first.
 */
using UnityEngine;

public class csEventMultiMessage : MonoBehaviour
{
    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    
    public string mEventKey = string.Empty;
    public string mFirstMessage = string.Empty;
    public string mSecondMessage = string.Empty;
    
    public string mFirstSoundString = string.Empty;
    public string mSecondSoundString = string.Empty;
    
	// Use this for initialization
	void Start()
	{
        mPlayObject = GameObject.Find("PlayGameController");
	    mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}
	
	public void StartCustomEvent(string _option)
	{
	    // need to check key already done
	    string alreadyValue = mInfoController.GetStringData(mEventKey);
	    
	    // An empty stored value selects the first message and sound, and any non-empty value
	    // selects the second; nothing here writes the key, so the choice only changes when other
	    // code sets it.
	    if(alreadyValue == string.Empty)
	    {
	        mPlayController.ShowMessagePopup(LO.String(mFirstMessage), null, string.Empty);
	        if(mFirstSoundString != string.Empty)
	        {
	            AudioController.Play(mFirstSoundString);
	        }
	    }
	    else
	    {
	        mPlayController.ShowMessagePopup(LO.String(mSecondMessage), null, string.Empty);
	        if(mSecondSoundString != string.Empty)
	        {
	            AudioController.Play(mSecondSoundString);
	        }
	    }
	}
}
