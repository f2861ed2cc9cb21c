/*
 * Drives the broken-glass look of a floor-two map. On start it redraws the glass and statue
 * sprites if Event_2_2_glass_Brokened is already Y, and it chooses the floor BGM from
 * Event_2_10_piano2. SettingDoneListener breaks the glass once: it plays the sound, saves the flag
 * and calls RefreshState only when Event_2_arthall_clear is Y and the broken flag is still empty.
 */
using UnityEngine;

public class csEventTileMap_2_2 : MonoBehaviour 
{
	public GameObject mGlassesObject1;
	public GameObject mGlassesObject2;
    public GameObject mStoneStatu;


   
	public csGameInfoController mInfoController; 

	// Use this for initialization
	void Start () 
	{
		GameObject pController = GameObject.Find("PlayGameController");
		mInfoController = pController.GetComponent<csGameInfoController>();
		string sNowState = mInfoController.GetStringData("Event_2_2_glass_Brokened");
		if(sNowState == "Y")
		{
			RefreshState();
		}
		string sPianoClear = mInfoController.GetStringData("Event_2_10_piano2");
		if(sPianoClear == string.Empty)
		{
			csBGMManager.GetInstance().PlayBGM("BGM_floor_2");
		}
		else
		{
			csBGMManager.GetInstance().PlayBGM("BGM_floor_2_Op40");
		}
	}


	public void SettingDoneListener()
	{
		
		string isBrokened = mInfoController.GetStringData("Event_2_2_glass_Brokened");
		string isClearEvent = mInfoController.GetStringData("Event_2_arthall_clear"); 
		// This stays one-shot because once the flag is saved as Y, isBrokened is no longer empty
		// and later calls do nothing.
		if(isBrokened == string.Empty && isClearEvent == "Y") 
		{
			AudioController.Play("sound_1_53_broken_window");
			mInfoController.SetStringData("Event_2_2_glass_Brokened", "Y");
			RefreshState();
		}
	}


	public void RefreshState()
	{
		string isClearEvent = mInfoController.GetStringData("Event_2_arthall_clear"); 



		SpriteRenderer glassesSprite1 = mGlassesObject1.GetComponent <SpriteRenderer>();
		SpriteRenderer glassesSprite2 = mGlassesObject2.GetComponent <SpriteRenderer>();
		SpriteRenderer StoneStatusprite = mStoneStatu.GetComponent <SpriteRenderer>();

		// The sprite choice depends only on Event_2_arthall_clear being non-empty, not on the
		// broken flag. When it is empty both glass objects get the same carpet1 sprite; otherwise
		// each gets its own.
		if(isClearEvent == string.Empty) 
		{
			glassesSprite1.sprite = Resources.Load("images/tile/f2aisle_2_glass_carpet1", typeof(Sprite)) as Sprite;
			glassesSprite2.sprite = Resources.Load("images/tile/f2aisle_2_glass_carpet1", typeof(Sprite)) as Sprite;
			StoneStatusprite.sprite = Resources.Load("images/object/f2aisle_2_stone_1", typeof(Sprite)) as Sprite;
		}
		else
		{
			glassesSprite1.sprite = Resources.Load("images/tile/f2aisle_2_glass_carpet2", typeof(Sprite)) as Sprite;
			glassesSprite2.sprite = Resources.Load("images/tile/f2aisle_2_glass_carpet3", typeof(Sprite)) as Sprite;
			StoneStatusprite.sprite = Resources.Load("images/object/f2aisle_2_stone_3", typeof(Sprite)) as Sprite;
		}
	}


	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
