/*
 * Runs the 6_5 picture's hint. While Event_6_5_Animation_Done_1 is empty, inspecting shows a
 * message tagged "HINT". Its close schedules AnimationType1, which shows a one-line character
 * conversation tagged "First_Conversation", and closing that starts the tile map's animation. Once
 * the flag has any value, the same text is shown without listener or tag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_6_5_picture : MonoBehaviour 
{
	public csEventTileMap_6_5 mTileController;
	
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
		string _animationDone = mInfoController.GetStringData( "Event_6_5_Animation_Done_1" );
		if( _animationDone == string.Empty )
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_6_5_type_26" ), this.gameObject, "HINT" );
		}
		else
		{
			mPlayController.ShowMessagePopup( LO.String( "event_script_6_5_type_26" ), null, string.Empty );
		}

	}
	
	public void ItemUseForTileObject( string _key )
	{

	}
	
	public void MessagePopupClose()
	{		

	}

	public void MessagePopupCloseTag( string _tag )
	{
		if( _tag == "HINT" )
		{
			// Invoke with zero delay defers the conversation instead of opening it inside this
			// close handler.
			Invoke( "AnimationType1", 0.0f );
		}
		else if( _tag == "First_Conversation" )
		{
			mTileController.StartAnimation();
		}
	}

	public void PopupSelectResult( string _selectIndex )
	{
		
	}

	public void AnimationType1()
	{
		List<ConversationData> _conversationList = new List<ConversationData>();
		_conversationList.Add( CreateMessageData( "DOROCY_FRIGHT", LO.String( "event_script_6_5_type_27" ) ) );
		mPlayController.ShowCharacterUserMessagePopup( _conversationList, this.gameObject, "First_Conversation" );
	}

	/// <summary>
	/// Builds one conversation entry from a speaker key and an already localized line.
	/// </summary>
	public ConversationData CreateMessageData( string _user, string _message )
	{
		ConversationData _messageData = new ConversationData();
		
		_messageData.mUserType = _user;
		_messageData.mMessage = _message;
		
		return _messageData;
	}
}
