/*
 * Tracks map 5-14 item selections in a dictionary used as a set. It lets a switch store
 * "Event_5_14_Switch_On" and refresh the door tile, and it checks whether exactly the three keys
 * select_type12, select_type3 and select_type4 are selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class csEventTileMap_5_14 : MonoBehaviour
{
    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    public GameObject mDoorTile;
    
    /// <summary>
    /// Keys are the selected items. The value is always "Y" and only key presence is ever checked;
    /// the contents last only as long as this component.
    /// </summary>
    Dictionary< string, string > mDicContainer = new Dictionary< string, string >();

    // Use this for initialization
    void Start ()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
    }
    
    /// <summary>
    /// Selecting an item twice leaves a single entry.
    /// </summary>
    public void AddSelectItem( string _item)
    {
        if ( mDicContainer.ContainsKey(_item) )
        {
            mDicContainer[_item] = "Y";
        }
        else
        {
            mDicContainer.Add(_item, "Y");
        }
    }

    /// <summary>
    /// Removing an item that is not selected is a no-op.
    /// </summary>
    public void DisableSelectItem(string _item)
    {
        if ( mDicContainer.ContainsKey( _item ) )
        {
            mDicContainer.Remove(_item);
        }
    }

    public bool IsItemSelected(string _item )
    {
        if ( mDicContainer.ContainsKey( _item ) )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The flag is stored before RefreshEventTileState is called on the door tile's
    /// csItemHaveEvent.
    /// </summary>
    public void DoorOpenSwitch()
    {
        mInfoController.SetStringData("Event_5_14_Switch_On", "Y");
        csItemHaveEvent theHaveEventScript = mDoorTile.GetComponent<csItemHaveEvent>();
        theHaveEventScript.RefreshEventTileState();
    }

    /// <summary>
    /// True only for exactly these three keys. For {select_type12, select_type3, select_type4} the
    /// count is 3 and the tally is 3, giving true. For {select_type12, select_type3, select_type5}
    /// the tally is 2, giving false. Any fourth selection fails the count check first.
    /// </summary>
    public bool CheckEndingCondition()
    {
        if ( mDicContainer.Count != 3 )
        {
            return false;
        }

        int typeContainerCnt = 0;
        
        foreach ( string key in mDicContainer.Keys )
        {
            if ( key == "select_type12" || key == "select_type3" || key == "select_type4" )
            {
                typeContainerCnt++;
            }
        }
        
        if ( typeContainerCnt == 3 )
        {
            return true;
        }

        return false;
    }
}
