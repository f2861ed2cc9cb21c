/*
 * Shows a two-part box on a floor-two map as open or closed depending on four element-stone flags.
 * RefreshState runs on start and can be called again. It picks the open sprites only when the red,
 * blue, green and yellow stone flags are all non-empty, and the closed ones otherwise.
 */
using UnityEngine;



public class csEventTileMap_2_7 : MonoBehaviour 
{
	public GameObject mItemBoxTop;
	public GameObject mItemBoxBottom;

	public csGameInfoController mInfoController;
	public csPlayGameController mPlayController;
	// Use this for initialization
	void Start () 
	{
		GameObject pGameController = GameObject.Find("PlayGameController");
		mInfoController = pGameController.GetComponent<csGameInfoController>();
		mPlayController = pGameController.GetComponent<csPlayGameController>();
		RefreshState();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}


	public void RefreshState()
	{
		SpriteRenderer spriteTop = mItemBoxTop.GetComponent<SpriteRenderer>();
		SpriteRenderer spriteBottom = mItemBoxBottom.GetComponent<SpriteRenderer>();

		string nowRedStoneEvent = mInfoController.GetStringData("item_2_7_element_red_stone_Used");
		string nowBlueStoneEvent = mInfoController.GetStringData("item_2_7_element_blue_stone_Used");
		string nowGreenStoneEvent = mInfoController.GetStringData("item_2_7_element_green_stone_Used");
		string nowYellowStoneEvent = mInfoController.GetStringData("item_2_7_element_yellow_stone_Used");

		// An empty string for any one stone means that stone is unused, so three placed stones
		// still leave the box closed.
		if(nowRedStoneEvent != string.Empty && nowBlueStoneEvent != string.Empty && nowGreenStoneEvent != string.Empty && nowYellowStoneEvent != string.Empty)
		{
			spriteTop.sprite = Resources.Load("images/object/element_box3", typeof(Sprite)) as Sprite;
			spriteBottom.sprite = Resources.Load("images/object/element_box4", typeof(Sprite)) as Sprite;
			// Event_Sound_Played_2_7_box limits the open sound to the first time the box is drawn
			// open, so on a later load the box shows open silently.
			string sSoundplayed = mInfoController.GetStringData("Event_Sound_Played_2_7_box");
			if(sSoundplayed == string.Empty)
			{
				mInfoController.SetStringData("Event_Sound_Played_2_7_box","Y");
				AudioController.Play("sound_2_44_box_open", 100.0f, 1.0f, 0.0f);
			}
		}
		else
		{
			spriteTop.sprite = Resources.Load("images/object/element_box1", typeof(Sprite)) as Sprite;
			spriteBottom.sprite = Resources.Load("images/object/element_box2", typeof(Sprite)) as Sprite;
		}
	}

}
