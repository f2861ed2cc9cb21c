using UnityEngine;

public class csEventPassTile : MonoBehaviour
{
    public GameObject mTileController;
    public string mTileMessage;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Forwards mTileMessage to the tile controller, for example "MessageShake", which
	/// csEventTileMap_1_9 handles.
	/// </summary>
	public void StartCustomEvent()
	{
        if(mTileController != null)
        {
		    mTileController.SendMessage("ReceiveEventMessage", mTileMessage);
        }
	}
}
