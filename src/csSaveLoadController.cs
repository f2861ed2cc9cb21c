/*
 * Save/load slot screen that works both in the play scene and in the main menu, choosing its
 * controllers by whether a "PlayGameController" object exists. ShowSaveDataList sets the mode,
 * hides the keypad and shows the panel. The slot list is built later, when StartAnimationDone
 * schedules ItemListInit. ItemListInit makes ten csSaveLoadItem rows from the saved-data info, and
 * a press on a row comes back as ButtonActionState with its slot index. That call saves the map
 * and tile position or loads in the play scene, and loads in the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class csSaveLoadController : MonoBehaviour 
{
	/// <summary>
	/// Compared with "LOAD" when building rows but with "SAVE" when a row is pressed, so only these
	/// two values keep both in step.
	/// </summary>
	public string							mTypeSaveLoad = "LOAD";

	/// <summary>
	/// Rows created by ItemListInit, destroyed by ClearItemList.
	/// </summary>
	private List<GameObject>				mItemContainer = new List<GameObject>();

	public GameObject						mGridObject;

	public UILabel							mDescTitleLabel;

	/// <summary>
	/// Maps a map name to a localized save-point name, filled by InitSavePointName.
	/// </summary>
	public Dictionary<string, string>		mNameContainer = new Dictionary<string, string>();

	public csGameInfoController				mInfoController;

	// Use this for initialization
	void Start () 
	{
		InitSavePointName();

		// Tries the play scene first; otherwise the main menu's "MainGameController" is assumed to
		// exist.
		GameObject mainController= GameObject.Find("PlayGameController");

		if(mainController != null)
		{
			mInfoController = mainController.GetComponent<csGameInfoController>();
		}
		else
		{
			mainController = GameObject.Find("MainGameController");

			mInfoController = mainController.GetComponent<csGameInfoController>();
		}

		if(mTypeSaveLoad == "LOAD")
		{
			mDescTitleLabel.text = LO.SysString ("sys_event_script_type_10");
		}
		else
		{
			mDescTitleLabel.text = LO.SysString ("sys_event_script_type_11");
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// _index is the slot number as a string, taken from csSaveLoadItem.mCurrentIndex.
	/// </summary>
	public void ButtonActionState(string _index)
	{
		AudioController.Play ("sound_0_13_select_click");

		GameObject mainController= GameObject.Find("PlayGameController");

		if(mainController != null)
		{
			csPlayGameController playController= mainController.GetComponent<csPlayGameController>();
		
			playController.ShowKeyPad();

			if(mTypeSaveLoad == "SAVE")
			{
				csCharacterController cController = playController.mPlayerObject.GetComponent<csCharacterController>();
				
				// Stores the slot with the current map name and the player's tile coordinates,
				// converted to strings.
				mInfoController.SaveData(_index, playController.mCurrentMapString, cController.mCurrentIndex.x.ToString(), cController.mCurrentIndex.y.ToString());
				
				gameObject.SetActive(false);
			}
			else
			{
				playController.LoadDataAndSetting(_index);

				gameObject.SetActive(false);
			}			
		}
		else
		{
			// No play controller means the main menu, where a press always loads.
			mainController = GameObject.Find("MainGameController");

			csMainGameController mainGameController= mainController.GetComponent<csMainGameController>();

			mainGameController.LoadDataForIndex(_index);

			gameObject.SetActive(false);
		}
	}

	public void ButtonActionClose()
	{
		GameObject mainController = GameObject.Find("PlayGameController");

		if(mainController != null)
		{
			csPlayGameController playController = mainController.GetComponent<csPlayGameController>();

			playController.ShowKeyPad();
		}
		
		gameObject.SetActive(false);
	}

	public void StartAnimationDone()
	{
		// Invoke with zero delay defers the build instead of running it inside this call.
		Invoke("ItemListInit", 0.0f);
	}

	public void ShowSaveDataList(string _type)
	{
		GameObject mainController = GameObject.Find("PlayGameController");
		
		if(mainController != null)
		{
			csPlayGameController playController = mainController.GetComponent<csPlayGameController>();

			playController.HideKeyPad();
		}

		mTypeSaveLoad = _type;

		if(mTypeSaveLoad == "LOAD")
		{
			mDescTitleLabel.text = LO.SysString ("sys_event_script_type_10");
		}
		else
		{
			mDescTitleLabel.text = LO.SysString ("sys_event_script_type_11");
		}

		gameObject.SetActive(true);

		// Old rows are removed as the panel opens; new ones appear only after StartAnimationDone.
		ClearItemList();
	}

	public void ItemListInit()
	{
		ClearItemList();

		mItemContainer.Clear();

		Vector2 scale = new Vector2(1.0f, 1.0f);
		
		// Needs at least ten entries, one per slot; an empty dictionary marks an unused slot.
		List<Dictionary<string, string>> infos = mInfoController.GetSavedDataListInfo();

		// Always ten slots, indexed 0 to 9 and titled "File 1" to "File 10".
		for(int i = 0; i < 10; ++i)
		{
			GameObject newObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("LoadListItem");

			newObj.transform.parent = mGridObject.transform;

			newObj.transform.localScale = scale;

			mItemContainer.Add(newObj);


			csSaveLoadItem itemComp = newObj.GetComponent<csSaveLoadItem>();

			itemComp.mControllerObj = gameObject;

			itemComp.mCurrentIndex = i.ToString();

			Dictionary<string, string> currentInfo = infos[i];

			if(currentInfo.Count == 0)
			{
				itemComp.mTitleLabel.text = "None";
				
				itemComp.mCharaterSprite.spriteName = "dorosi_picture_2";
				
				itemComp.mPositionLabel.text = "None";
				
				itemComp.mTimeLabel.text = "00:00:00";

				itemComp.mButtonSprite.spriteName = string.Empty;

				// An empty slot cannot be loaded, so its row is disabled; in save mode it stays
				// pressable.
				if(mTypeSaveLoad == "LOAD")
				{
					itemComp.mButtonSprite.spriteName = "ui_main_open_btn_off";
					
					itemComp.mEnableState = false;
				}
				else
				{
					itemComp.mButtonSprite.spriteName = "ui_main_save_btn_on";
				}
			}
			else
			{
				itemComp.mTitleLabel.text = "File " + (i + 1).ToString();
				
				itemComp.mCharaterSprite.spriteName = "dorosi_picture_1";
				
				string fullName = "Undefined";

				// Maps not listed in mNameContainer show "Undefined".
				if(mNameContainer.ContainsKey(currentInfo["NAME"]))
				{
					fullName = mNameContainer[currentInfo["NAME"]];
				}

				itemComp.mPositionLabel.text = fullName;
				
				// "TIME" holds total play seconds as an integer string.
				itemComp.mTimeLabel.text = CreateCurrentSaveTimeString(currentInfo["TIME"]);
				
				itemComp.enabled = false;
				
				if(mTypeSaveLoad == "LOAD")
				{
					itemComp.mButtonSprite.spriteName = "ui_main_open_btn_on";
				}
				else
				{
					itemComp.mButtonSprite.spriteName = "ui_main_overwrite_btn_on";
				}
			}
		}

		UIGrid currentGrid = mGridObject.GetComponent<UIGrid>();

		currentGrid.Reposition();
	}

	public string CreateCurrentSaveTimeString(string _count)
	{
		// int.Parse throws on non-numeric text. Example: "3725" gives 1 hour, 2 minutes and 5
		// seconds, shown as "01:02:05".
		int playCount = int.Parse(_count);
		
		int hour = playCount / (60 * 60);
		
		int minute = (playCount % (60 * 60)) / 60;
		
		int second = playCount % 60;

		// Each part is padded to at least two digits; hours above 99 print with more digits.
		return string.Format("{0,2:00}:{1,2:00}:{2,2:00}", hour, minute, second);
	}

	public void ClearItemList()
	{
		while(mItemContainer.Count != 0)
		{
			GameObject currentObj = mItemContainer[0];
			// Removing the entry here ends the loop; Destroy itself takes effect only at the end
			// of the frame.
			mItemContainer.Remove(currentObj);
			Destroy (currentObj);
		}

		UIGrid gridComp = mGridObject.GetComponent<UIGrid>();

		// Detaches every child of the grid, so rows still awaiting destruction are not counted by
		// the grid's next Reposition.
		gridComp.transform.DetachChildren();

	}

	public void InitSavePointName()
	{
		// Several maps share one display name. Dictionary.Add throws on a repeated map key, so
		// this may run only once per component.
		mNameContainer.Add("TileMap_1_1_generated", LO.SysString ("sys_event_script_type_12"));
		mNameContainer.Add("TileMap_1_3_generated", LO.SysString ("sys_event_script_type_13"));
		mNameContainer.Add("TileMap_2_1_generated", LO.SysString ("sys_event_script_type_14"));
		mNameContainer.Add("TileMap_2_2_generated", LO.SysString ("sys_event_script_type_15"));
		mNameContainer.Add("TileMap_3_1_generated", LO.SysString ("sys_event_script_type_16"));
		mNameContainer.Add("TileMap_3_6_generated", LO.SysString ("sys_event_script_type_17"));
		mNameContainer.Add("TileMap_4_1_generated", LO.SysString ("sys_event_script_type_18"));
		mNameContainer.Add("TileMap_4_8_generated", LO.SysString ("sys_event_script_type_19"));
		mNameContainer.Add("TileMap_5_1_generated", LO.SysString ("sys_event_script_type_20"));
		mNameContainer.Add("TileMap_5_3_generated", LO.SysString ("sys_event_script_type_21"));
		mNameContainer.Add("TileMap_5_13_generated", LO.SysString ("sys_event_script_type_22"));
		mNameContainer.Add("TileMap_5_15_generated", LO.SysString ("sys_event_script_type_23"));
		mNameContainer.Add("TileMap_6_1_generated", LO.SysString ("sys_event_script_type_24"));
		mNameContainer.Add("TileMap_6_5_generated", LO.SysString ("sys_event_script_type_25"));
		mNameContainer.Add("TileMap_7_1_generated", LO.SysString ("sys_event_script_type_12"));
		mNameContainer.Add("TileMap_7_3_generated", LO.SysString ("sys_event_script_type_13"));
		mNameContainer.Add("TileMap_8_1_generated", LO.SysString ("sys_event_script_type_12"));
		mNameContainer.Add("TileMap_8_3_generated", LO.SysString ("sys_event_script_type_13"));
	}
}
