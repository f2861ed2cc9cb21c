/*
 * Handles a locked book that plays a seven-page story. The saved string Event_3_7_BookOpened gates
 * it: when empty, a locked message and sound play, and any other value calls ShowStory. Using
 * item_3_10_small_key sets that flag, consumes one key and opens the story at once.
 * StoryPopupClose shows the clockwork message with this object attached while ItemEnableGetState
 * is true for item_3_7_music_box_clockwork. MessagePopupClose builds the item-get action popup,
 * and its "0" choice grants the clockwork.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_7_book : MonoBehaviour {


	public GameObject	mPlayObject							= null;
	public csPlayGameController	mPlayController					= null;
	public csGameInfoController	mInfoController					= null;

	// Use this for initialization
	void Start () {

		mPlayObject 	= GameObject.Find( "PlayGameController" );
		mPlayController	= mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 

	public void StartCustomEvent( string _option )
	{		
		string lValue = mInfoController.GetStringData( "Event_3_7_BookOpened");

		if (lValue == string.Empty){

			mPlayController.ShowMessagePopup(LO.String("event_script_3_7_type_1"));
			AudioController.Play("sound_2_33_box_lock");

		}else{
				
			ShowStory();

		}
	}

	public void ItemUseForTileObject( string _key )
	{
		// Any other item is ignored. The key is consumed only here, after the flag is set.
		if ( _key == "item_3_10_small_key"){

			AudioController.Play("sound_2_44_box_open");		

			mInfoController.SetStringData( "Event_3_7_BookOpened", "Y");
			mInfoController.SubItemCount("item_3_10_small_key", "1" );
		
			// Calling ShowStory directly lets the first unlock show the story without another
			// StartCustomEvent.
			ShowStory( );
		}
	}

	public void MessagePopupClose()
	{		
		List<string>	lButtonList = new List<string>();		
		lButtonList.Add(LO.String("event_object_item_get"));
		lButtonList.Add(LO.String("event_object_nothing_special"));
			
		mPlayController.ShowActionPopup( lButtonList, gameObject	);
	}



	public void PopupSelectResult( string _selectIndex)
	{

			
		if ( _selectIndex == "0"){

			// Only selection "0" grants the clockwork; any other index leaves the item state
			// untouched.
			mInfoController.SetItemDiable( "item_3_7_music_box_clockwork");
			mInfoController.AddItemCount( "item_3_7_music_box_clockwork", "1");

			AudioController.Play("sound_0_17_door_lock_open");

			// The follow-up message is scheduled through Invoke with zero delay instead of being
			// shown inline.
			Invoke("ShowItemGetMEssage", 0f);
		}		
	}

	public void StoryPopupClose()
	{
		Debug.Log( "StoryPopupClose");

		// This runs on every story close, so rereading the book offers the clockwork again for as
		// long as this state stays true.
		bool lCheck = mInfoController.ItemEnableGetState("item_3_7_music_box_clockwork");
		
		if (lCheck == true){

			mPlayController.ShowMessagePopup(LO.String("event_script_3_7_type_2"), gameObject);

		}
	}

	public void ShowItemGetMEssage()
	{
		mPlayController.ShowMessagePopup(LO.String("event_object_when_sound_open"));	
	}

	public void ShowStory()
	{
		// Builds seven pages in a fixed order. Each page pairs an image name, an atlas name and
		// one message key. Atlases are shared two pages at a time, except for the last page.
		List<StoryData>	lList = new List<StoryData>();

		StoryData	lStory1 = new StoryData();
		lStory1.mImageFileName = "book_story_image_1";
		lStory1.mAtlasFileName = "Atlas_UI_Story_1";
		lStory1.mMessageContainer.Add(LO.String("event_script_3_7_type_3"));

		

		StoryData	lStory2 = new StoryData();
		lStory2.mImageFileName = "book_story_image_2";
		lStory2.mAtlasFileName = "Atlas_UI_Story_1";
		lStory2.mMessageContainer.Add(LO.String("event_script_3_7_type_4"));

		StoryData	lStory3 = new StoryData();
		lStory3.mImageFileName = "book_story_image_3";
		lStory3.mAtlasFileName = "Atlas_UI_Story_2";
		lStory3.mMessageContainer.Add(LO.String("event_script_3_7_type_5"));

		StoryData	lStory4 = new StoryData();
		lStory4.mImageFileName = "book_story_image_4";
		lStory4.mAtlasFileName = "Atlas_UI_Story_2";
		lStory4.mMessageContainer.Add(LO.String("event_script_3_7_type_6"));

		StoryData	lStory5 = new StoryData();
		lStory5.mImageFileName = "book_story_image_5";
		lStory5.mAtlasFileName = "Atlas_UI_Story_3";
		lStory5.mMessageContainer.Add(LO.String("event_script_3_7_type_7"));

		StoryData	lStory6 = new StoryData();
		lStory6.mImageFileName = "book_story_image_6";
		lStory6.mAtlasFileName = "Atlas_UI_Story_3";
		lStory6.mMessageContainer.Add(LO.String("event_script_3_7_type_8"));

		StoryData	lStory7 = new StoryData();
		lStory7.mImageFileName = "book_story_image_7";
		lStory7.mAtlasFileName = "Atlas_UI_Story_4";
		lStory7.mMessageContainer.Add(LO.String("event_script_3_7_type_9"));


		lList.Add(lStory1);
		lList.Add(lStory2);
		lList.Add(lStory3);
		lList.Add(lStory4);
		lList.Add(lStory5);
		lList.Add(lStory6);
		lList.Add(lStory7);




		// The list order is the page order handed to the story popup, together with this object.
		mPlayController.ShowStoryPopup(lList, gameObject);
	}

}
