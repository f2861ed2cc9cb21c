/*
 * Reacts to tile event messages by shaking the screen once, after a quest is done.
 * ReceiveEventMessage only acts on "MessageShake" and schedules MessageShake through Invoke. The
 * shake only happens when the quest flag is set and the shake flag is still empty.
 */
using UnityEngine;

public class csEventTileMap_1_9 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void ReceiveEventMessage(string _msg = null)
	{
        Debug.Log("ReceiveEventMessage:" + _msg);
        
        if(_msg == "MessageShake")
        {
            Invoke("MessageShake", 0);
        }
	}

    public void MessageShake()
    {
        GameObject playGameObject = GameObject.Find("PlayGameController");
        csPlayGameController playGameController = playGameObject.GetComponent<csPlayGameController>();
        csGameInfoController infoController = playGameObject.GetComponent<csGameInfoController>();
        
        string eventQuestValue = infoController.GetStringData("UserEvent_1_9_Quest_Done");
        string eventStateValue = infoController.GetStringData("Event_1_9_Camera_shake");
        // The shake flag is set straight after the shake, so later messages do not shake the
        // screen again.
        if(eventStateValue == string.Empty && eventQuestValue != string.Empty)
        {
            playGameController.ShakeScreen();
            infoController.SetStringData("Event_1_9_Camera_shake", "Y");
            AudioController.Play("stone_drop_effect");
        }
    }
}
