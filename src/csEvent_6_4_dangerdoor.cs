/*
 * At start, when Event_Floor_6_DangerMode is "Y", sets the event key of this object's
 * csItemHaveEvent to "csEvent_6_4_dangerdoor" and refreshes it; otherwise the tile is left as
 * configured. The check runs only in Start.
 */
using UnityEngine;

public class csEvent_6_4_dangerdoor : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	
	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		string _done = mInfoController.GetStringData( "Event_Floor_6_DangerMode" );
		if( _done == "Y" )
		{
			csItemHaveEvent _script = this.gameObject.GetComponent<csItemHaveEvent>();
			_script.mEventKey = "csEvent_6_4_dangerdoor";
			_script.RefreshEventTileState();

		}
	}
}
