/*
 * Second first-floor-key door on floor 6. Using the key consumes one, saves
 * Event_Used_Key_Floor_6_4 and refreshes this object's csItemHaveEvent. Other item keys,
 * inspection, closes and choices do nothing. The flag is separate from the 6_2 door's, so each
 * door takes its own key.
 */
using UnityEngine;

public class csEvent_6_4_lockdoor : MonoBehaviour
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
			mInfoController.SetStringData( "Event_Used_Key_Floor_6_4", "Y" );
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
