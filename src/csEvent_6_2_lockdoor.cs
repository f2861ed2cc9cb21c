/*
 * Unlocks a floor 6_2 door with the first-floor key. Using that key consumes one, saves
 * Event_Used_Key_Floor_6_2 and refreshes the csItemHaveEvent on the same object. Any other item
 * key is ignored, and inspecting, popup closes and choices do nothing here.
 */
using UnityEngine;

public class csEvent_6_2_lockdoor : MonoBehaviour
{
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	void Start () 
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public void StartCustomEvent( string _option )
	{
	}

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_6_5_first_floor_key" )
		{
			mInfoController.SubItemCount( "item_6_5_first_floor_key", "1" );
			mInfoController.SetStringData( "Event_Used_Key_Floor_6_2", "Y" );
			csItemHaveEvent _script = this.gameObject.GetComponent<csItemHaveEvent>();
			_script.RefreshEventTileState();

		}
	}

	public void MessagePopupClose()
	{

	}

	public void PopupSelectResult( string _selectIndex )
	{

	}
}
