// The start's part of the editor: the title scene "SceneMain".
using UnityEngine;

namespace GameHost
{
	/// <summary>
	/// Builds SceneMain with its own MainGameController root; the save/load popup comes from
	/// PlayScene's builder, and the store's open button goes into TitleMenu.
	/// </summary>
	public static class TitleScene
	{
		public const string Name = "SceneMain";

		public static void Build()
		{
			GameObject root = Ui.Make("MainGameController");
			root.AddComponent<csGameInfoController>();
			csMainGameController title = root.AddComponent<csMainGameController>();
			Transform ui = Ui.Make("UI Root").transform;

			GameObject menu = Ui.Make("TitleMenu", ui);
			title.mEndingLabel = Ui.Label("EndingLabel", menu.transform);
			// The ending label starts inactive, so Display leaves it out.
			title.mEndingLabel.gameObject.SetActive(false);
			Ui.Button("NewGameButton", menu.transform, root, "ButtonActionNewGame");
			Ui.Button("TitleLoadButton", menu.transform, root, "ButtonActionLoad");
			title.mSaveLoadController = PlayScene.BuildSaveLoadPopup(ui);
			StorePopup.Build(ui, menu.transform);
		}
	}
}
