using System.Collections.Generic;
using UnityEngine;

#region Conversation XML Class

public class ConversationData
{
	public string mUserType = string.Empty;
	public string mMessage = string.Empty;
}

#endregion

public class csPopupSelectAction : MonoBehaviour
{
	public List<GameObject> mItemContainer = new List<GameObject>();
	public GameObject mGridObject;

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
		GameObject _obj = GameObject.Find("PlayGameController");
		csPlayGameController _con = _obj.GetComponent<csPlayGameController>();
		_con.ShowKeyPad();
		gameObject.SetActive(false);
	}

	public void ButtonClickAction(string _index)
	{
		GameObject _obj = GameObject.Find("PlayGameController");
		csPlayGameController _con = _obj.GetComponent<csPlayGameController>();
		_con.ShowKeyPad();
		// Without a listener the choice is dropped, but the keypad still returns and the popup
		// still closes.
		if (mListener != null)
		{
			mListener.SendMessage("PopupSelectResult", _index);
		}
		gameObject.SetActive(false);
	}

	public void StartAnimationDone()
	{
	}

	public void InventoryItemInit(List<string> _container)
	{
		// Clear first so a repeated call never stacks buttons from the previous list.
		ClearItemList();

		UIGrid _inventoryUIGrid = mGridObject.GetComponent<UIGrid>();
		Vector2 _inventoryItemScale = new Vector2(1f, 1f);

		for (int i = 0; i < _container.Count; i++)
		{
			GameObject _item = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("SelectBtnItem");
			_item.transform.parent = mGridObject.transform;
			_item.transform.localScale = _inventoryItemScale;

			mItemContainer.Add(_item);

			csActionButtonItem _itemController = _item.GetComponent<csActionButtonItem>();
			_itemController.mController = gameObject;
			_itemController.mDescLabel.text = _container[i];
			// The index is stored as a string because it is what ButtonClickAction receives and
			// sends on as PopupSelectResult.
			_itemController.mCurrentIndex = i.ToString();
		}

		_inventoryUIGrid.Reposition();
	}

	public void ClearItemList()
	{
		while (mItemContainer.Count != 0)
		{
			GameObject _temp = mItemContainer[0];
			// Remove the element before destroying it so the loop always shrinks the list; the
			// object is only destroyed at end of frame, so it must leave the list now.
			mItemContainer.Remove(_temp); 
			GameObject.Destroy(_temp);
		}

		UIGrid _grid = mGridObject.GetComponent<UIGrid>();
		// Destroy is deferred, so the old buttons are still children here; detaching them keeps
		// Reposition from laying them out with the new ones.
		_grid.transform.DetachChildren();
	}
}
