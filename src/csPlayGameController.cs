using System.Collections.Generic;
using UnityEngine;

#region Conversation XML Class

/// <summary>
/// Two strings per line of a conversation, handed as a list to ShowCharacterUserMessagePopup; both
/// start as empty strings rather than null.
/// </summary>
public class ConversationData
{
	public string mUserType = string.Empty;
	public string mMessage = string.Empty;
}

#endregion

/// <summary>
/// A popup that lists strings as buttons: pressing one sends its position in the list, as a string,
/// to the listener's PopupSelectResult, and both closing paths show the keypad of the object named
/// PlayGameController again.
/// </summary>
public class csPopupSelectAction : MonoBehaviour
{
	/// <summary>
	/// Buttons built by the last InventoryItemInit; ClearItemList destroys them before a new list
	/// is built.
	/// </summary>
	public List<GameObject> mItemContainer = new List<GameObject>();
	public GameObject mGridObject;

	/// <summary>
	/// Receiver of PopupSelectResult, replaced on each ShowItemList; when null, a choice only
	/// closes the popup.
	/// </summary>
	public GameObject mListener;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void ShowItemList(List<string> _container, GameObject _listener)
	{
		mListener = _listener;
		gameObject.SetActive(true);
		InventoryItemInit(_container);
	}

	public void ButtonActionClose()
	{
		// Needs an active object named PlayGameController carrying csPlayGameController, since
		// GameObject.Find only finds active objects.
		GameObject _obj = GameObject.Find("PlayGameController");
		csPlayGameController _con = _obj.GetComponent<csPlayGameController>();
		_con.ShowKeyPad();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// _index is the pressed button's mCurrentIndex, its position in the list given to
	/// ShowItemList: three strings give buttons "0", "1" and "2". The keypad is shown before the
	/// listener is told, so a listener that opens another popup through the controller hides it
	/// again.
	/// </summary>
	public void ButtonClickAction(string _index)
	{
		GameObject _obj = GameObject.Find("PlayGameController");
		csPlayGameController _con = _obj.GetComponent<csPlayGameController>();
		_con.ShowKeyPad();
		if (mListener != null)
		{
			// SendMessage calls PopupSelectResult on every script of the listener object that has
			// one.
			mListener.SendMessage("PopupSelectResult", _index);
		}
		gameObject.SetActive(false);
	}

	public void StartAnimationDone()
	{
	}

	/// <summary>
	/// Builds one button per string, in list order, after clearing the old ones; Reposition lays
	/// the grid out once all of them are added.
	/// </summary>
	public void InventoryItemInit(List<string> _container)
	{
		ClearItemList();

		UIGrid _inventoryUIGrid = mGridObject.GetComponent<UIGrid>();
		Vector2 _inventoryItemScale = new Vector2(1f, 1f);

		for (int i = 0; i < _container.Count; i++)
		{
			GameObject _item = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("SelectBtnItem");
			_item.transform.parent = mGridObject.transform;
			// Assigning transform.parent keeps world scale, so local scale is reset to 1 under the
			// grid.
			_item.transform.localScale = _inventoryItemScale;

			mItemContainer.Add(_item);

			csActionButtonItem _itemController = _item.GetComponent<csActionButtonItem>();
			_itemController.mController = gameObject;
			_itemController.mDescLabel.text = _container[i];
			_itemController.mCurrentIndex = i.ToString();
		}

		_inventoryUIGrid.Reposition();
	}

	public void ClearItemList()
	{
		// Removes and destroys the first entry until the list is empty; Destroy takes effect at
		// the end of the frame, so the objects are still under the grid here.
		while (mItemContainer.Count != 0)
		{
			GameObject _temp = mItemContainer[0];
			mItemContainer.Remove(_temp); 
			GameObject.Destroy(_temp);
		}

		UIGrid _grid = mGridObject.GetComponent<UIGrid>();
		// Unparents every child of the grid at once, so a Reposition in the same frame lays out
		// only buttons added afterwards.
		_grid.transform.DetachChildren();
	}
}

/// <summary>
/// The play scene: loads the map of mCurrentPlayerInfoDic, places the heroine and the camera, fades
/// the cover and tells the room (SettingDoneListener), and hands the rooms' requests on to the
/// popups, the keypad and the covers.
/// </summary>
public class csPlayGameController : MonoBehaviour
{
	public GameObject mPlayerObject;
	public GameObject mPlayerCamera;
	public GameObject mMapContainer;
	public string mCurrentMapString = string.Empty;
	/// <summary>
	/// Where the player is: NAME, UserCurrentMapPosX and UserCurrentMapPosY as integer strings, and
	/// UserCurrentMapDirection; LoadMap reads all four keys, so any dictionary passed to it must
	/// hold them.
	/// </summary>
	public Dictionary<string, string> mCurrentPlayerInfoDic = new Dictionary<string, string>();
	public string mIsLoadMode = string.Empty;

	public csBlackCoverUnderUIComponent mBlackCoverUnderUI;
	public csSaveLoadController mSaveLoadController;
	public csTimerUIController mTimerUIController;

	public csBlackCoverComponent mBlackCover;
	public csPopupMessage mPopupMessage;
	public csPopupSelectAction mPopupSelectAction;
	public csStoryPopupController mStoryPopup;
	public GameObject mKeyPadObject;
	public GameObject mShadowObject;
	public GameObject mGameOverPanel;
	public UILabel mGameOverLabel;
	public GameObject mSymbolPopup;
	public UILabel mSymbolLabel;

	/// <summary>
	/// Set by ShowMukjjibbaPopup and told the result in ButtonActionSymbolDone.
	/// </summary>
	private GameObject mSymbolListener;
	/// <summary>
	/// Item keys from the last ButtonActionInventory, in the same order as the names shown, so
	/// PopupSelectResult can turn the popup's index back into a key.
	/// </summary>
	private List<string> mInventoryKeys = new List<string>();

	// Use this for initialization
	void Start()
	{
		// An empty dictionary marks a new game.
		mCurrentPlayerInfoDic = gameObject.GetComponent<csGameInfoController>().GetCurrentPlayerInfo();

		// A new game opens in the first room, in the wardrobe.
		bool newGame = mCurrentPlayerInfoDic.Count == 0;
		if (newGame)
		{
			mCurrentPlayerInfoDic["NAME"] = "TileMap_1_1_generated";
			mCurrentPlayerInfoDic["UserCurrentMapPosX"] = "8";
			mCurrentPlayerInfoDic["UserCurrentMapPosY"] = "4";
			mCurrentPlayerInfoDic["UserCurrentMapDirection"] = "DOWN";
		}

		CurrentLoadMap();

		// She stays in the wardrobe until the room walks her out (csEventTileMap_1_1.MovingIsDone).
		if (newGame)
		{
			// LoadMap sets mIsEnable to true, so this has to come after CurrentLoadMap.
			mPlayerObject.GetComponent<csCharacterController>().mIsEnable = false;
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void CurrentLoadMap()
	{
		LoadMap(mCurrentPlayerInfoDic);
	}

	/// <summary>
	/// With _keepReturn, mCurrentPlayerInfoDic still holds the way back for CurrentLoadMap.
	/// </summary>
	public void TempMoveMap(Dictionary<string, string> _info, bool _keepReturn = false)
	{
		// Without _keepReturn the given map becomes current, so later reloads (retry, door fade)
		// return to it.
		if (_keepReturn == false)
		{
			mCurrentPlayerInfoDic = _info;
		}

		LoadMap(_info);
	}

	public void LoadDataAndSetting(string _index)
	{
		mCurrentPlayerInfoDic = gameObject.GetComponent<csGameInfoController>().LoadData(_index);
		CurrentLoadMap();
	}

	private void LoadMap(Dictionary<string, string> _info)
	{
		// Null on the first load, when there is no old map.
		if (mMapContainer != null)
		{
			// The old map stops at once: its destruction waits for the end of the frame.
			mMapContainer.SetActive(false);
			Destroy(mMapContainer);
		}

		mCurrentMapString = _info["NAME"];
		mMapContainer = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString(mCurrentMapString);
		mMapContainer.name = mCurrentMapString;

		mPlayerObject.SetActive(true);
		csCharacterController character = mPlayerObject.GetComponent<csCharacterController>();
		// Positions are parsed as integers: "8" and "4" give tile (8, 4); a non-integer string
		// throws.
		character.InitCharacterData(mMapContainer.GetComponent<csTileController>(), new Vector2(int.Parse(_info["UserCurrentMapPosX"]), int.Parse(_info["UserCurrentMapPosY"])));
		character.mCharacterDirection = _info["UserCurrentMapDirection"];
		character.mCurrCharDirection = character.mCharacterDirection;
		// Movement state from the previous map is cleared so no half-finished step or command
		// carries over.
		character.mMoveToPos = Vector2.zero;
		character.mNextIndex = Vector2.zero;
		character.mSetMoving = false;
		character.mCommandMoveObject = null;
		character.mIsEnable = true;

		csCameraTracking cameraTracking = mPlayerCamera.GetComponent<csCameraTracking>();
		cameraTracking.mTargetObject = mPlayerObject;
		cameraTracking.mIsChanging = false;

		character.RefreshCharacterPosition();
		character.PlayerSpeedRefresh();

		// The keypad stays hidden here; BlackCoverDisableDone shows it again and enables its
		// collider.
		HideKeyPad();
		mBlackCover.HideAnimation();
	}

	/// <summary>
	/// The exit's link, then the fade out; BlackCoverEnableDone loads the linked map.
	/// </summary>
	public void ResetNextMap(Vector2 _doorTile)
	{
		// The door tile's coordinates are cast to int, dropping any fraction, and looked up
		// together with the current map name.
		csMapLinkedItem link = gameObject.GetComponent<csMapLinkedController>().GetNextMapInfo(mCurrentMapString, (int)_doorTile.x, (int)_doorTile.y);
		csCharacterController character = mPlayerObject.GetComponent<csCharacterController>();

		Dictionary<string, string> next = new Dictionary<string, string>();
		next["NAME"] = link.mLinkedMapName;
		next["UserCurrentMapPosX"] = ((int)link.mLinkedPosition.x).ToString();
		next["UserCurrentMapPosY"] = ((int)link.mLinkedPosition.y).ToString();
		// The facing direction carries through the door.
		next["UserCurrentMapDirection"] = character.mCurrCharDirection;
		// Set before the fade so CurrentLoadMap in BlackCoverEnableDone loads the linked map.
		mCurrentPlayerInfoDic = next;

		// The player cannot move during the fade; LoadMap turns movement back on.
		character.mIsEnable = false;
		HideKeyPad();
		mBlackCover.ShowAnimation();
	}

	public void BlackCoverEnableDone()
	{
		CurrentLoadMap();
	}

	public void BlackCoverDisableDone()
	{
		ShowKeyPad();
		SettingEnableKeyPad(true);
		// Every script on the new map's root object that has SettingDoneListener receives it.
		mMapContainer.SendMessage("SettingDoneListener");
	}

	public void ShowKeyPad()
	{
		mKeyPadObject.SetActive(true);
	}

	public void HideKeyPad()
	{
		mKeyPadObject.SetActive(false);
	}

	public void SettingEnableKeyPad(bool _enable)
	{
		// The collider gates touch input; ButtonRelease clears any button still held from before.
		mKeyPadObject.collider.enabled = _enable;
		mKeyPadObject.GetComponent<csGameJoyPadController>().ButtonRelease();
	}

	public void SetEnableShadow(bool _enable)
	{
		mShadowObject.SetActive(_enable);
	}

	public void ShakeScreen()
	{
		mPlayerCamera.GetComponent<csCameraTracking>().ShakeAnimation();
	}

	/// <summary>
	/// Each popup opener hides the keypad first; it returns through whatever closes the popup, such
	/// as csPopupSelectAction's buttons.
	/// </summary>
	public void ShowMessagePopup(string _message, GameObject _listener = null, string _tag = "")
	{
		HideKeyPad();
		mPopupMessage.ShowMessagePopup(_message, _listener, _tag);
	}

	public void ShowUserMessagePopup(List<string> _container, GameObject _listener = null, string _tag = "")
	{
		HideKeyPad();
		mPopupMessage.ShowUserMessagePopup(_container, _listener, _tag);
	}

	public void ShowCharacterMessagePopup(string _message, string _playerInfoKey, GameObject _listener = null, string _tag = "")
	{
		HideKeyPad();
		mPopupMessage.ShowCharacterMessagePopup(_message, _playerInfoKey, _listener, _tag);
	}

	public void ShowCharacterUserMessagePopup(List<ConversationData> _container, GameObject _listener = null, string _tag = "")
	{
		HideKeyPad();
		mPopupMessage.ShowCharacterUserMessagePopup(_container, _listener, _tag);
	}

	public void ShowActionPopup(List<string> _container, GameObject _listener)
	{
		HideKeyPad();
		mPopupSelectAction.ShowItemList(_container, _listener);
	}

	public void ShowStoryPopup(List<StoryData> _container, GameObject _listener)
	{
		HideKeyPad();
		mStoryPopup.ShowUserMessagePopup(_container, _listener);
	}

	/// <summary>
	/// The timer leaves the keypad as it is, so the player can keep moving while it runs.
	/// </summary>
	public void ShowTimerUI(int _seconds, GameObject _listener)
	{
		mTimerUIController.ShowTimer(_seconds, _listener);
	}

	public void ShowTimerResume(GameObject _listener)
	{
		mTimerUIController.ResumeTimer(_listener);
	}

	/// <summary>
	/// The symbol popup: ButtonActionSymbol adds a symbol, ButtonActionSymbolDone gives the chosen
	/// symbols to the listener's CloseMUKJJIBBA.
	/// </summary>
	public void ShowMukjjibbaPopup(bool _enable, GameObject _listener)
	{
		// With _enable false the popup is hidden, yet the listener and label are still reset and
		// the keypad is still hidden.
		HideKeyPad();
		mSymbolListener = _listener;
		mSymbolLabel.text = string.Empty;
		mSymbolPopup.SetActive(_enable);
	}

	public void ButtonActionSymbol(string _symbol)
	{
		// Symbols join in press order: "A" then "B" gives "AB".
		mSymbolLabel.text += _symbol;
	}

	public void ButtonActionSymbolDone()
	{
		mSymbolPopup.SetActive(false);
		ShowKeyPad();
		// Sends the joined string, empty if no symbol was pressed.
		mSymbolListener.SendMessage("CloseMUKJJIBBA", mSymbolLabel.text);
	}

	public void ShowGameOverPanel()
	{
		HideKeyPad();
		mGameOverLabel.text = csHeartInfoManager.GetInstance().GetHeartCount();
		mGameOverPanel.SetActive(true);
	}

	/// <summary>
	/// A retry costs one life and starts the current map again.
	/// </summary>
	public void ButtonActionRetry()
	{
		// Zero or fewer hearts only changes the label; the panel stays open and nothing is
		// reloaded.
		if (int.Parse(csHeartInfoManager.GetInstance().GetHeartCount()) <= 0)
		{
			mGameOverLabel.text = LO.SysString("sys_gameover_no_heart");
			return;
		}

		csHeartInfoManager.GetInstance().SubHeartCount("1");
		mGameOverPanel.SetActive(false);
		mPlayerObject.GetComponent<csCharacterController>().SetCharAnimStateCompulsion();
		// Reloads from mCurrentPlayerInfoDic, the spot where the current map was entered, not
		// where the game ended: with 3 hearts the player restarts there with 2.
		CurrentLoadMap();
	}

	public void ButtonActionTitle()
	{
		Application.LoadLevel("SceneMain");
	}

	/// <summary>
	/// The action button: the save marker opens the save list, anything else is examined.
	/// </summary>
	public void ButtonActionCharacter()
	{
		csCharacterController character = mPlayerObject.GetComponent<csCharacterController>();
		// The tile in front of the player, or null when there is none.
		GameObject tile = character.GetTileForCurrentDirection();

		if (tile != null && tile.GetComponent<csEvent_1_1_save>() != null)
		{
			mSaveLoadController.ShowSaveDataList("SAVE");
			return;
		}

		character.CharacterAction();
	}

	public void ButtonActionLoad()
	{
		mSaveLoadController.ShowSaveDataList("LOAD");
	}

	public void ButtonActionInventory()
	{
		// Keys are fetched again on each opening, so the list reflects the current item counts.
		mInventoryKeys = gameObject.GetComponent<csGameInfoController>().GetItemList();

		List<string> names = new List<string>();
		for (int i = 0; i < mInventoryKeys.Count; i++)
		{
			// Names keep the order of the keys, so popup index i stands for mInventoryKeys[i].
			names.Add(csItemTableController.GetInstance().GetItemInfoKey(mInventoryKeys[i]).mItemName);
		}

		// This object is the listener, so the choice comes back to PopupSelectResult below.
		ShowActionPopup(names, gameObject);
	}

	/// <summary>
	/// The chosen item is used on the faced object, else combined with its partner, else described.
	/// </summary>
	public void PopupSelectResult(string _index)
	{
		// Index "2" picks the third key.
		string key = mInventoryKeys[int.Parse(_index)];
		csGameInfoController info = gameObject.GetComponent<csGameInfoController>();
		GameObject tile = mPlayerObject.GetComponent<csCharacterController>().GetTileForCurrentDirection();

		// Order of checks: an item event on the faced tile first, then a mix, then the item's
		// description.
		csItemHaveEvent itemEvent = tile != null ? tile.GetComponent<csItemHaveEvent>() : null;
		if (itemEvent != null)
		{
			itemEvent.ItemUseForEventTile(key);
			return;
		}

		MixItemInfo mix = csItemTableController.GetInstance().GetMixItemInfo(key);
		// A mix needs at least one of the partner item; counts come back as strings and are
		// parsed.
		if (mix != null && int.Parse(info.ItemCount(mix.mMixItemKey)) > 0)
		{
			// One of each ingredient is spent and one result added: key 1 and partner 2 become key
			// 0, partner 1 and result plus 1.
			info.SubItemCount(key, "1");
			info.SubItemCount(mix.mMixItemKey, "1");
			info.AddItemCount(mix.mResultItemKey, "1");
			ShowMessagePopup(mix.mResultMessage);
			return;
		}

		ShowMessagePopup(csItemTableController.GetInstance().GetItemInfoKey(key).mItemDesc);
	}
}
