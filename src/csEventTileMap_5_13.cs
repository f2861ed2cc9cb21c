/*
 * Sets up map 5-13. When "Event_5_13_AnimationMode" is "Y", the player sprite gets the "use_rose"
 * trigger and the devil is shown. After setup a four-line conversation runs; its close raises the
 * black cover, the cover callback shows one more line, and closing that reloads the map. Otherwise
 * the devil is hidden and any recorded monster is restored. RefreshState marks the map as cleared
 * when "Event_5_All_Clear" holds any value, and music follows the monster record and the animation
 * flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEventTileMap_5_13 : MonoBehaviour
{
    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    
    /// <summary>
    /// Devil object, visible only in animation mode.
    /// </summary>
    public GameObject mDevilObject;
    
    /// <summary>
    /// Colour objects hidden once "Event_5_All_Clear" is set.
    /// </summary>
    public GameObject mColorObject5;
    public GameObject mColorObject6;
    public GameObject mColorObject7;
    public GameObject mColorObject12;
    
    /// <summary>
    /// Door tiles whose csTileInfo flags RefreshState changes.
    /// </summary>
    public GameObject mEventDoorTile1;
    public GameObject mEventDoorTile2;

    // Use this for initialization
    void Start ()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
        
        string mode = mInfoController.GetStringData("Event_5_13_AnimationMode");
        if ( mode == "Y" )
        {
            csCharacterController characterController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            // The trigger goes to the animator on the player's sprite object, not on the player
            // object itself.
            Animator animator = characterController.mPlayerSpriteObject.GetComponent<Animator>();
            animator.SetTrigger("use_rose");
            
            mDevilObject.SetActive(true);
        }
        else
        {
            mDevilObject.SetActive(false);
        }

        
        // RefreshState runs in both modes, after the devil's visibility is set.
        RefreshState();
        
        
        CheckDangerModeForSound();
    }

    /// <summary>
    /// A current monster plays "BGM_monster". With none recorded (exactly string.Empty), animation
    /// mode plays "BGM_floor_4_after" and normal mode stops the BGM.
    /// </summary>
    public void CheckDangerModeForSound()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();
        
        string monster = eventController.GetCurrentEnableMonster();

        if ( monster == string.Empty )
        {
            string mode = mInfoController.GetStringData("Event_5_13_AnimationMode");
            if ( mode == "Y" )
            {
                csBGMManager.GetInstance().PlayBGM("BGM_floor_4_after");
            }
            else
            {
                csBGMManager.GetInstance().CompusionStopBGM();    
            }
            
            
        }
        else
        {
            csBGMManager.GetInstance().PlayBGM("BGM_monster");
        }
    }

    public void RefreshState()
    {
        string mode = mInfoController.GetStringData("Event_5_All_Clear");
        // Any non-empty value counts as cleared, not only "Y".
        if ( mode != string.Empty )
        {
            mColorObject5.SetActive(false);
            mColorObject6.SetActive(false);
            mColorObject7.SetActive(false);
            mColorObject12.SetActive(false);
            
            csTileInfo eventTileInfo1 = mEventDoorTile1.GetComponent<csTileInfo>();
            csTileInfo eventTileInfo2 = mEventDoorTile2.GetComponent<csTileInfo>();
            
            // Both door tiles are flagged as carrying an event and are made impassable, so
            // stepping onto them is refused while the event remains.
            eventTileInfo1.mHaveEvent = true;
            eventTileInfo2.mHaveEvent = true;
            
            eventTileInfo1.mEnableMove = false;
            eventTileInfo2.mEnableMove = false;
        }
    }
    
    public void CheckMonsterDangerMode()
    {
        csEventTileMap_5_MonsterController eventController = this.gameObject.GetComponent<csEventTileMap_5_MonsterController>();

		eventController.CreateCurrentMonster();
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
    
    /// <summary>
    /// In animation mode the conversation starts through a zero-delay Invoke, and no monster is
    /// restored. In normal mode the recorded monster is recreated.
    /// </summary>
    public void SettingDoneListener()
    {
        string mode = mInfoController.GetStringData("Event_5_13_AnimationMode");
        if ( mode == "Y" )
        {
            Invoke("AnimationStart", 0f);
        }
        else
        {
            CheckMonsterDangerMode();
        }
        
        
    }
    
    
    public void AnimationStart()
    {
        List<ConversationData> conversationlist = new List<ConversationData>();
        conversationlist.Add(CreateMessageData("DOROCY_HAPPY", LO.String("event_script_5_13_type_1")));
        conversationlist.Add(CreateMessageData("DEVIL", LO.String("event_script_5_13_type_2")));
        conversationlist.Add(CreateMessageData("DOROCY", LO.String("event_script_5_13_type_3")));
        conversationlist.Add(CreateMessageData("DEVIL", LO.String("event_script_5_13_type_4")));
        
        mPlayController.ShowCharacterUserMessagePopup(conversationlist, this.gameObject, "FIRST_CONVERSATION");
    }
    
    /// <summary>
    /// FIRST_CONVERSATION starts the black cover with this object as the callback target.
    /// SECOND_CONVERSATION reloads the current map. Other tags are ignored.
    /// </summary>
    public void MessagePopupCloseTag(string _tag = "")
    {
        if (_tag == "FIRST_CONVERSATION")
        {
            mPlayController.mBlackCoverUnderUI.ShowHideAnimation(this.gameObject, string.Empty);
        }
        else if (_tag == "SECOND_CONVERSATION")
        {
            mPlayController.CurrentLoadMap();
        }
    }
    
    public ConversationData CreateMessageData(string _user, string _message)
    {
        ConversationData retData = new ConversationData();
        retData.mUserType = _user;
        retData.mMessage = _message;
        return retData;
    }
    
    /// <summary>
    /// Called back from the cover animation started in MessagePopupCloseTag; it defers the last
    /// line through Invoke.
    /// </summary>
    public void BlackCoverEnableAnimationDone()
    {
        Invoke("MessageCustomType", 0);
    }
    
    /// <summary>
    /// One line whose popup closes with "SECOND_CONVERSATION", which triggers the map reload.
    /// </summary>
    public void MessageCustomType()
    {
        List<ConversationData> conversationList = new List<ConversationData>();
        conversationList.Add(CreateMessageData("DOROCY_DIFFICULT", LO.String("event_script_5_13_type_5")));
        mPlayController.ShowCharacterUserMessagePopup(conversationList, this.gameObject, "SECOND_CONVERSATION");
    }
}
