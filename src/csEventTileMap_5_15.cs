/*
 * Stages map 5-15. The hole tile starts hidden. When "Event_5_15_AnimationMode" is "Y", the player
 * is hidden and the animation object plays "default", then "doing" after setup; 2 s later a
 * three-line conversation runs, whose close shows the black cover and reloads the current map. The
 * camera's SetOldMode is switched on in that mode and off otherwise. DorocyDrop shows the hole,
 * locks the player into "drop_down", fades the screen and then opens a conversation. Closing it
 * writes player info for "TileMap_6_1_generated" at (6,5) facing DOWN, sets
 * "Event_Dorocy_5_15_DropMode" and reloads with that info.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEventTileMap_5_15 : MonoBehaviour
{
    /// <summary>
    /// Hole tile, hidden on Start and shown only by DorocyDrop.
    /// </summary>
    public GameObject mHoleTile;

    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    
    /// <summary>
    /// Object whose animator plays the intro triggers "default" and "doing".
    /// </summary>
    public GameObject mAnimationObject;
    
    
    // Use this for initialization
    void Start ()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
        
        mHoleTile.SetActive(false);
        
        string animationMode = mInfoController.GetStringData("Event_5_15_AnimationMode");
        
        // Fetched before the branch because both modes set the camera's old mode.
        csCameraTracking cameraTracking = mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
        
        if ( animationMode == "Y" )
        {
            // The player stays hidden until BlackCoverEnableAnimationDone reactivates it.
            mPlayController.mPlayerObject.SetActive(false);
            
            Animator animator = mAnimationObject.GetComponent<Animator>();
            animator.SetTrigger("default");
            cameraTracking.SetOldMode(true);
        }
        else
        {
            cameraTracking.SetOldMode(false);
        }
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    /// <summary>
    /// Only animation mode does anything here; the conversation follows 2 seconds after "doing" is
    /// triggered.
    /// </summary>
    public void SettingDoneListener()
    {
        string animationMode = mInfoController.GetStringData("Event_5_15_AnimationMode");
        if ( animationMode == "Y" )
        {
            Animator animator = mAnimationObject.GetComponent<Animator>();
            animator.SetTrigger("doing");
            
            Invoke("StartAnimation", 2.0f);
        }
    }

    public void StartAnimation()
    {
        List<ConversationData> conversationlist = new List<ConversationData>();
        conversationlist.Add(CreateMessageData("DOROCY_HAPPY", LO.String("event_script_5_15_type_1")));
        conversationlist.Add(CreateMessageData("DEVIL", LO.String("event_script_5_15_type_2")));
        conversationlist.Add(CreateMessageData("DOROCY_HAPPY", LO.String("event_script_5_15_type_3")));
        
        mPlayController.ShowCharacterUserMessagePopup(conversationlist, this.gameObject, "ANI_CONVERSATION");
    }

    /// <summary>
    /// HideAnimation at 1 s and the conversation at 2 s are both timed from this call. The player's
    /// mIsEnable flag is cleared first so the "drop_down" pose is not interrupted by input.
    /// </summary>
    public void DorocyDrop()
    {
        AudioController.Play("sound_4_16_bottom_hole");
        AudioController.Play("sound_5_68_falling");
        
        mHoleTile.SetActive(true);

        csCharacterController theController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
        theController.mIsEnable = false;
        theController.SetCharAnimStateCompulsion("drop_down");

        Invoke("HideAnimation", 1f);
        Invoke("DorocyConversation", 2f);
    }

    public void DorocyConversation()
    {
        // The keypad is disabled before the popup opens.
        mPlayController.SettingEnableKeyPad(false);
        List<ConversationData> conversationlist = new List<ConversationData>();
        
        conversationlist.Add(CreateMessageData("DOROCY_FRIGHT", LO.String("event_script_5_15_type_4")));
        
        mPlayController.ShowCharacterUserMessagePopup(conversationlist, this.gameObject, "FIRST_CONVERSATION");
    }
    
    public void HideAnimation()
    {
        // Passes no callback target, so this fade does not lead to BlackCoverEnableAnimationDone
        // here.
        mPlayController.mBlackCoverUnderUI.ShowHideAnimation(null, string.Empty);
    }

    /// <summary>
    /// Builds the load info as strings: map name, facing and tile position (6,5). The load mode and
    /// drop flag are set before CurrentLoadMap reads the play controller's state.
    /// </summary>
    public void MoveNextMap()
    {
        Dictionary<string, string> tmpPlayerInfoDic = new Dictionary<string, string>();
        tmpPlayerInfoDic["NAME"] = "TileMap_6_1_generated";
        tmpPlayerInfoDic["UserCurrentMapDirection"] = "DOWN";
        tmpPlayerInfoDic["UserCurrentMapPosX"] = "6";
        tmpPlayerInfoDic["UserCurrentMapPosY"] = "5";
        
        mPlayController.mCurrentPlayerInfoDic = tmpPlayerInfoDic;

        mPlayController.mIsLoadMode = "currentload";

        mInfoController.SetStringData("Event_Dorocy_5_15_DropMode", "Y");
        
        mPlayController.CurrentLoadMap();
    }

    
    
    public void MessagePopupClose()
    {
    }
    
    /// <summary>
    /// FIRST_CONVERSATION follows the drop and moves on to the next map after 0.5 s.
    /// ANI_CONVERSATION ends the intro and reloads the current map.
    /// </summary>
    public void  MessagePopupCloseTag(string _tag = "")
    {
        if ( _tag == "FIRST_CONVERSATION")
        {
            Invoke("MoveNextMap", 0.5f);
        }
        else if ( _tag == "ANI_CONVERSATION")
        {
            Invoke("MoveCurrentLoad", 0);
        }
    }
    
    /// <summary>
    /// The cover animation is started, then the map reload is requested right away without waiting
    /// for the cover's callback.
    /// </summary>
    public void MoveCurrentLoad()
    {
        mPlayController.mBlackCoverUnderUI.ShowHideAnimation(this.gameObject, string.Empty);
        
        mPlayController.CurrentLoadMap();
    }

    /// <summary>
    /// Reactivates the player hidden in Start's animation-mode branch.
    /// </summary>
    public void BlackCoverEnableAnimationDone()
    {
        mPlayController.mPlayerObject.SetActive(true);
        Invoke("CurrentMoveMap", 0);
    }

    public void CurrentMoveMap()
    {
    }

    /// <summary>
    /// Builds one popup entry from a speaker key and a localized line, as used by the conversation
    /// lists above.
    /// </summary>
    public ConversationData CreateMessageData(string _user, string _message)
    {
        ConversationData retData = new ConversationData();
        retData.mUserType = _user;
        retData.mMessage = _message;
        return retData;
    }
}
