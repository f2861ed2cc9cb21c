// The start's part of the editor: registers the scenes and the prefabs with the engine stand-in.
using UnityEngine;

namespace GameHost
{
	/// <summary>
	/// RegisterAll must run before any scene loads: LoadScene only logs a name that is not
	/// registered, and LoadPrefab returns null for an unknown prefab unless PrefabFallback supplies
	/// a builder.
	/// </summary>
	public static class Scenes
	{
		public static void RegisterAll()
		{
			Ui.Reset();
			EngineHost.RegisterScene(TitleScene.Name, TitleScene.Build);
			EngineHost.RegisterScene(PlayScene.Name, PlayScene.Build);
			// Prefab keys are bare names: LoadPrefab drops everything up to the last '/', so a
			// path ending in /SelectBtnItem reaches this builder.
			EngineHost.RegisterPrefab("SelectBtnItem", BuildSelectButton);
			EngineHost.RegisterPrefab("LoadListItem", BuildLoadListItem);
			Maps.RegisterAll();
			StorePopup.RegisterPrefabs();
			MonsterPrefabs.Register();
		}

		private static GameObject BuildSelectButton()
		{
			// Each Instantiate runs this builder again, so every row is a new object with its own
			// label.
			GameObject row = new GameObject("SelectBtnItem");
			csActionButtonItem item = row.AddComponent<csActionButtonItem>();
			item.mDescLabel = Ui.Label("SelectBtnLabel", row.transform);
			Ui.Bind(row, row, "ButtonAction");
			return row;
		}

		private static GameObject BuildLoadListItem()
		{
			GameObject row = new GameObject("LoadListItem");
			csSaveLoadItem item = row.AddComponent<csSaveLoadItem>();
			item.mTitleLabel = Ui.Label("SlotTitle", row.transform);
			item.mPositionLabel = Ui.Label("SlotPlace", row.transform);
			item.mTimeLabel = Ui.Label("SlotTime", row.transform);
			item.mCharaterSprite = Ui.Make("SlotPicture", row.transform).AddComponent<UISprite>();
			item.mButtonSprite = Ui.Make("SlotButton", row.transform).AddComponent<UISprite>();
			Ui.Bind(row, row, "ButtonAction");
			return row;
		}
	}
}
