// The start's part of the editor: the store popup of both scenes. Its controller sits on "CashStore",
// which stays active so the open button reaches it; the popup "StorePopup" shows one tab at a time.
using UnityEngine;

namespace GameHost
{
	/// <summary>
	/// Build runs on every scene build, from both TitleScene and PlayScene, so each scene gets its
	/// own store.
	/// </summary>
	public static class StorePopup
	{
		public static void RegisterPrefabs()
		{
			// The prefab is registered as HintBtnItem, but the builder names its row HintRow, and
			// Instantiate hands that object back unchanged.
			EngineHost.RegisterPrefab("HintBtnItem", BuildHintRow);
		}

		/// <summary>The store, closed, under _ui; its open button "StoreButton" under _buttonParent.</summary>
		public static csCashStorePopupController Build(Transform _ui, Transform _buttonParent)
		{
			GameObject storeObject = Ui.Make("CashStore");
			csCashStorePopupController store = storeObject.AddComponent<csCashStorePopupController>();
			// The label is given the button's transform as its parent; the button names CashStore
			// and ButtonActionOpen as its target.
			Ui.Label("StoreButtonLabel", Ui.Button("StoreButton", _buttonParent, storeObject, "ButtonActionOpen").transform).text = "Store";

			GameObject popup = Ui.Make("StorePopup", _ui, false);
			store.mPopupObject = popup;
			// Both counters sit on the popup object itself; the lives counter also gets a timer
			// label.
			csClockViewCounter zem = popup.AddComponent<csClockViewCounter>();
			Ui.Label("StoreZemCaption", popup.transform).text = "zem";
			zem.mCountLabel = Ui.Label("StoreZem", popup.transform);
			csHeartViewCounter lives = popup.AddComponent<csHeartViewCounter>();
			Ui.Label("StoreLivesCaption", popup.transform).text = "lives";
			lives.mCountLabel = Ui.Label("StoreLives", popup.transform);
			lives.mTimerLabel = Ui.Label("StoreLivesTimer", popup.transform);
			// All tab buttons, Close included, target CashStore's controller, not the tab objects.
			Tab("TabCharge", popup, storeObject, "TabActionCharge", "Zem");
			Tab("TabHeart", popup, storeObject, "TabActionHeart", "Lives");
			Tab("TabSpeed", popup, storeObject, "TabActionSpeed", "Speed");
			Tab("TabHint", popup, storeObject, "TabActionHint", "Hints");
			Tab("StoreClose", popup, storeObject, "ButtonActionClose", "Close");

			// The four tab objects are children of the popup and are also kept in the controller's
			// tab fields.
			store.mChargeTab = Ui.Make("ChargeTab", popup.transform, false);
			store.mChargeTab.AddComponent<csChargeBaseController>();
			store.mHeartTab = Ui.Make("HeartTab", popup.transform, false);
			csHeartBaseController heart = store.mHeartTab.AddComponent<csHeartBaseController>();
			store.mSpeedTab = Ui.Make("SpeedTab", popup.transform, false);
			csSpeedBaseController speed = store.mSpeedTab.AddComponent<csSpeedBaseController>();
			store.mHintTab = Ui.Make("HintTab", popup.transform, false);
			csHintBaseController hint = store.mHintTab.AddComponent<csHintBaseController>();

			string[] packs = { "10", "30", "50", "100" };
			// Each pack button passes its index, not its amount: 10 zem passes "0", 30 passes "1",
			// 50 passes "2" and 100 passes "3"; the amount appears only in the label.
			for (int i = 0; i < packs.Length; i++)
				Tab("Charge" + packs[i], store.mChargeTab, store.mChargeTab, "ButtonActionListener", packs[i] + " zem", i.ToString());

			heart.mPopupController = store;
			// As with the zem packs, the argument is the index 0 to 2; the prices appear here only
			// as label text.
			Tab("Lives10", store.mHeartTab, store.mHeartTab, "ButtonActionListener", "10 lives: 3 zem", "0");
			Tab("Lives25", store.mHeartTab, store.mHeartTab, "ButtonActionListener", "25 lives: 6 zem", "1");
			Tab("Lives50", store.mHeartTab, store.mHeartTab, "ButtonActionListener", "50 lives: 10 zem", "2");

			speed.mPopupController = store;
			// There is one label per level from 15 to 20; e.g. Gauge(tab, 17) gives SpeedGauge17
			// reading 'speed 17', and the controller keeps the label objects.
			speed.mSpeedLevelGuage15 = Gauge(store.mSpeedTab, 15);
			speed.mSpeedLevelGuage16 = Gauge(store.mSpeedTab, 16);
			speed.mSpeedLevelGuage17 = Gauge(store.mSpeedTab, 17);
			speed.mSpeedLevelGuage18 = Gauge(store.mSpeedTab, 18);
			speed.mSpeedLevelGuage19 = Gauge(store.mSpeedTab, 19);
			speed.mSpeedLevelGuage20 = Gauge(store.mSpeedTab, 20);
			Tab("SpeedUp", store.mSpeedTab, store.mSpeedTab, "ButtonActionListener", "Speed up", "0");

			hint.mPopupController = store;
			// The scroll view is given the popup as its parent, not HintTab, so it is a sibling of
			// the tab.
			hint.mScrollViewObject = Ui.Make("HintScrollView", popup.transform, false);
			hint.mGridObject = Ui.Make("HintGrid", hint.mScrollViewObject.transform);
			hint.mGridObject.AddComponent<UIGrid>();
			// csReuseGridView and the hint controller reference each other, and the grid object is
			// set on both.
			hint.mReuseController = hint.mGridObject.AddComponent<csReuseGridView>();
			hint.mReuseController.mBaseController = hint;
			hint.mReuseController.mGridObject = hint.mGridObject;

			GameObject diary = Ui.Make("Diary", popup.transform, false);
			hint.mDairyController = diary.AddComponent<csDairyController>();
			hint.mDairyController.mTitle = Ui.Label("DiaryTitle", diary.transform);
			hint.mDairyController.mDate = Ui.Label("DiaryDate", diary.transform);
			hint.mDairyController.mMessage = Ui.Label("DiaryText", diary.transform);
			// The diary's Close button targets the diary object, not CashStore.
			Tab("DiaryClose", diary, diary, "ButtonActionClose", "Close");

			GameObject message = Ui.Make("StoreMessage", popup.transform, false);
			csCashShopSecondLayerController layer = message.AddComponent<csCashShopSecondLayerController>();
			layer.mMessageaLabel = Ui.Label("StoreMessageLabel", message.transform);
			layer.mButtonNO = Tab("StoreNo", message, message, "ButtonActionNo", "No");
			layer.mButtonYES = Tab("StoreYes", message, message, "ButtonActionOk", "Yes");
			// The OK button is kept as mButtonCLOSE and names ButtonActionAccept.
			layer.mButtonCLOSE = Tab("StoreOk", message, message, "ButtonActionAccept", "OK");
			// One confirmation layer is shared by the heart, speed and hint tabs; the charge tab
			// gets none.
			heart.mMessageControllerLayer = layer;
			speed.mMessageControllerLayer = layer;
			hint.mMessageControllerLayer = layer;
			return store;
		}

		private static GameObject BuildHintRow()
		{
			GameObject row = new GameObject("HintRow");
			csHintButtonItem item = row.AddComponent<csHintButtonItem>();
			item.mIndexLabel = Ui.Label("HintIndex", row.transform);
			item.mTitleLabel = Ui.Label("HintTitle", row.transform);
			item.mCoverObject = Ui.Label("HintCover", row.transform).gameObject;
			item.mCoverObject.GetComponent<UILabel>().text = "(locked)";
			Ui.Bind(row, row, "ButtonItemClick");
			return row;
		}

		/// <summary>
		/// Every tab-style button gets a child label named after it with "Label" added; _arg stays
		/// null unless a caller passes an index string.
		/// </summary>
		private static GameObject Tab(string _name, GameObject _parent, GameObject _target, string _method, string _text, string _arg = null)
		{
			GameObject button = Ui.Button(_name, _parent.transform, _target, _method, _arg);
			Ui.Label(_name + "Label", button.transform).text = _text;
			return button;
		}

		private static GameObject Gauge(GameObject _tab, int _level)
		{
			UILabel label = Ui.Label("SpeedGauge" + _level, _tab.transform);
			label.text = "speed " + _level;
			return label.gameObject;
		}
	}
}
