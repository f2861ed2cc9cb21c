/*
 * Holds the setup for an event tile, mainly a door, and forwards player actions by SendMessage to
 * the other components on the same object. For a door with a non-default key, the lock state comes
 * from whether that key has a stored value. It is worked out on Start and again whenever
 * RefreshEventTileState is called.
 */
using UnityEngine;

public class csItemHaveEvent : MonoBehaviour
{
    public GameObject mNormalDoorObject;
    
    public string mEventType = "DOOR";
	public string mEventKey = "default";
	public string mEventState = "UNLOCK";
	public string mEventCurrentInfo = string.Empty;
    public string mEventOption = string.Empty;
    
    public string mOpenDoorSound = "sound_0_16_door_open_close";
    public string mLockDoorSound = "sound_0_19_door_lock_already";
	// Use this for initialization
	void Start ()
	{
	    RefreshEventTileState();
	}
	
	public void RefreshEventTileState()
	{
	    if(mEventType == "DOOR")
	    {
	        GameObject playGameController = GameObject.Find("PlayGameController");
	        csGameInfoController infoController = playGameController.GetComponent<csGameInfoController>();
	        string eventValue = infoController.GetStringData(mEventKey);           
	        // With key "default" the mEventState set in the inspector is kept; otherwise an empty
	        // stored value locks the door and any value unlocks it.
	        if(mEventKey != "default")
	        {
                if(eventValue == string.Empty)
                {
                     mEventState = "LOCK";
                }
                else
                {
                     mEventState = "UNLOCK";
                }
            }
	    }
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void EventFromPlayerAction()
	{
	    // Every component on this object that has a StartCustomEvent method receives mEventOption.
	    // If no component has one, SendMessage reports an error under its default options.
	    gameObject.SendMessage("StartCustomEvent", mEventOption);
	}
	
	public void ItemUseForEventTile(string _itemKey)
	{
	    gameObject.SendMessage("ItemUseForTileObject", _itemKey);
	}
	
    public void TryToDoorOpen()
    {
        if(mNormalDoorObject != null)
        {
            Animator animator = mNormalDoorObject.GetComponent<Animator>();
            animator.SetTrigger("open");
        }
    }
}
