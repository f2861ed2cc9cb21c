// The start's part of the editor: the play scene's objects, with the fields that the scripts bind
// and the animation clips whose events the real clips would send.
using UnityEngine;

namespace GameHost
{
	/// <summary>
	/// Everything the scripts would get from the saved scene is assigned by hand here, so a field
	/// that Build leaves unset keeps its default for the script that reads it.
	/// </summary>
	public static class PlayScene
	{
		public const string Name = "ScenePlay";

		/// <summary>
		/// On an active object, AddComponent calls Awake and OnEnable at once, before the fields
		/// below are assigned; Start waits for the next EngineHost.Step, when all of this wiring is
		/// in place.
		/// </summary>
		public static void Build()
		{
			// Display finds the play controller through this exact name.
			GameObject root = Ui.Make("PlayGameController");
			csGameInfoController info = root.AddComponent<csGameInfoController>();
			root.AddComponent<csMapLinkedController>();
			csPlayGameController play = root.AddComponent<csPlayGameController>();
			Transform ui = Ui.Make("UI Root").transform;

			GameObject player = Ui.Make("Player");
			player.transform.position = new Vector3(-1f, 1f, 0f);
			GameObject playerSprite = Ui.Make("PlayerSprite", player.transform);
			playerSprite.AddComponent<Animator>();
			playerSprite.AddComponent<SpriteRenderer>();
			// The character points at the play controller and its sprite child; the controller
			// points back at the player object through mPlayerObject.
			csCharacterController character = player.AddComponent<csCharacterController>();
			player.AddComponent<csCharacterNav>();
			character.mPlayController = play;
			character.mPlayerSpriteObject = playerSprite;
			play.mPlayerObject = player;

			// The same object is both mPlayerCamera and the tracker's mCamera; Display reads
			// csCameraTracking.mTargetObject through mPlayerCamera, so the tracker must stay on
			// this object.
			GameObject cameraObject = Ui.Make("Main Camera");
			csCameraTracking cameraTracking = cameraObject.AddComponent<csCameraTracking>();
			cameraTracking.mAnimator = cameraObject.AddComponent<Animator>();
			cameraTracking.mCamera = cameraObject;
			play.mPlayerCamera = cameraObject;

			GameObject keyPad = Ui.Make("KeyPad", ui);
			keyPad.AddComponent<BoxCollider>();
			character.mGamePadController = keyPad.AddComponent<csGameJoyPadController>();
			// The five pad buttons name the pad as their target; the three action buttons below
			// name the root instead.
			Ui.Button("PadUp", keyPad.transform, keyPad, "ButtonPressUp");
			Ui.Button("PadDown", keyPad.transform, keyPad, "ButtonPressDown");
			Ui.Button("PadLeft", keyPad.transform, keyPad, "ButtonPressLeft");
			Ui.Button("PadRight", keyPad.transform, keyPad, "ButtonPressRight");
			Ui.Button("PadRelease", keyPad.transform, keyPad, "ButtonRelease");
			Ui.Button("ActionButton", keyPad.transform, root, "ButtonActionCharacter");
			Ui.Button("InventoryButton", keyPad.transform, root, "ButtonActionInventory");
			Ui.Button("LoadButton", keyPad.transform, root, "ButtonActionLoad");
			play.mKeyPadObject = keyPad;
			// The store's open button is placed with the pad buttons, under keyPad.
			StorePopup.Build(ui, keyPad.transform);

			// Display skips a panel named Shadow, so this one never appears in its output.
			GameObject shadow = Ui.Make("Shadow", ui);
			shadow.AddComponent<UISprite>();
			shadow.AddComponent<csShadowController>();
			play.mShadowObject = shadow;

			play.mPopupMessage = BuildMessagePopup(ui);
			play.mPopupSelectAction = BuildSelectPopup(ui);
			play.mStoryPopup = BuildStoryPopup(ui);
			play.mSaveLoadController = BuildSaveLoadPopup(ui);

			GameObject timer = Ui.Make("TimerUI", ui, false);
			play.mTimerUIController = timer.AddComponent<csTimerUIController>();
			play.mTimerUIController.mCountLabel = Ui.Label("TimerLabel", timer.transform);

			GameObject gameOver = Ui.Make("GameOverPanel", ui, false);
			play.mGameOverLabel = Ui.Label("GameOverLabel", gameOver.transform);
			Ui.Button("RetryButton", gameOver.transform, root, "ButtonActionRetry");
			Ui.Button("TitleButton", gameOver.transform, root, "ButtonActionTitle");
			play.mGameOverPanel = gameOver;

			GameObject symbols = Ui.Make("PopupSymbol", ui, false);
			play.mSymbolLabel = Ui.Label("SymbolLabel", symbols.transform);
			// The four operator buttons share one method and differ only in the extra argument,
			// which is +, -, × or ÷; SymbolDone passes none.
			Ui.Button("SymbolPlus", symbols.transform, root, "ButtonActionSymbol", "+");
			Ui.Button("SymbolMinus", symbols.transform, root, "ButtonActionSymbol", "-");
			Ui.Button("SymbolTimes", symbols.transform, root, "ButtonActionSymbol", "×");
			Ui.Button("SymbolDivide", symbols.transform, root, "ButtonActionSymbol", "÷");
			Ui.Button("SymbolDone", symbols.transform, root, "ButtonActionSymbolDone");
			play.mSymbolPopup = symbols;

			GameObject cover = Ui.Make("BlackCover", ui);
			cover.AddComponent<UISprite>();
			cover.AddComponent<BoxCollider>();
			Animator coverAnimator = cover.AddComponent<Animator>();
			// Each tuple pairs an event name with its time in the clip.
			coverAnimator.DeclareClip("EnableCover", ("ShowAnimationDone", 0.5f));
			coverAnimator.DeclareClip("DisableCover", ("HideAnimationDone", 0.5f));
			coverAnimator.DeclareClip("FadeEventCover", ("FadeAnimationDone", 1f));
			// The cover and the play controller are linked both ways, through mBlackCover and
			// mController, and BlackCoverUnderUI is linked the same way below.
			play.mBlackCover = cover.AddComponent<csBlackCoverComponent>();
			play.mBlackCover.mController = play;

			GameObject underCover = Ui.Make("BlackCoverUnderUI", ui);
			Animator underAnimator = underCover.AddComponent<Animator>();
			underAnimator.DeclareClip("enable", ("HideAnimationDone", 1f));
			underAnimator.DeclareClip("disable", ("DisableAnimationDone", 1f));
			// This clip carries two events in time order: LabelMentChanage at 2, then
			// HideAnimationDone at 4.
			underAnimator.DeclareClip("enable_end", ("LabelMentChanage", 2f), ("HideAnimationDone", 4f));
			play.mBlackCoverUnderUI = underCover.AddComponent<csBlackCoverUnderUIComponent>();
			play.mBlackCoverUnderUI.mController = play;
			play.mBlackCoverUnderUI.mWhiteCover = Ui.Make("WhiteCover", underCover.transform);
			play.mBlackCoverUnderUI.mWhiteCover.AddComponent<Animator>();
			play.mBlackCoverUnderUI.mLabelObject = Ui.Label("CoverLabel", underCover.transform).gameObject;
			// The cover label starts inactive, so Display's walk skips it and its text.
			play.mBlackCoverUnderUI.mLabelObject.SetActive(false);
		}

		private static csPopupMessage BuildMessagePopup(Transform _ui)
		{
			GameObject popup = Ui.Make("PopupMessage", _ui);
			csPopupMessage message = popup.AddComponent<csPopupMessage>();
			message.mMessageLabel = Ui.Label("MessageLabel", popup.transform);
			message.mCharLabel = Ui.Label("CharLabel", popup.transform);
			message.mCharName = Ui.Label("CharName", popup.transform);
			message.mCharSprite = Ui.Make("CharSprite", popup.transform).AddComponent<UISprite>();
			// The background object carries the animator, not the popup, together with a
			// csPopupMessageBackground that points back at the message controller.
			GameObject background = Ui.Make("PopupMessageBg", popup.transform);
			message.mBgAnimator = background.AddComponent<Animator>();
			message.mBgAnimator.DeclareClip("show", ("StartAnimationDone", 0.3f));
			background.AddComponent<csPopupMessageBackground>().mMessageController = message;
			Ui.Bind(popup, popup, "MessageButtonAction");
			// The scene holds the popup shown, so that its Start fills the speakers, then hides it.
			popup.AddComponent<HiddenAfterStart>();
			return message;
		}

		private static csPopupSelectAction BuildSelectPopup(Transform _ui)
		{
			GameObject popup = Ui.Make("PopupSelect", _ui, false);
			csPopupSelectAction select = popup.AddComponent<csPopupSelectAction>();
			select.mGridObject = Ui.Make("SelectGrid", popup.transform);
			select.mGridObject.AddComponent<UIGrid>();
			Ui.Button("SelectClose", popup.transform, popup, "ButtonActionClose");
			return select;
		}

		private static csStoryPopupController BuildStoryPopup(Transform _ui)
		{
			GameObject popup = Ui.Make("PopupStory", _ui, false);
			csStoryPopupController story = popup.AddComponent<csStoryPopupController>();
			story.mLabel = Ui.Label("StoryLabel", popup.transform);
			story.mSpriteObject1 = Ui.Make("StorySprite1", popup.transform);
			story.mSpriteObject1.AddComponent<UISprite>();
			story.mSpriteObject2 = Ui.Make("StorySprite2", popup.transform);
			story.mSpriteObject2.AddComponent<UISprite>();
			// Of the two story pictures, only the second gets an Animator.
			story.mSpriteObject2.AddComponent<Animator>();
			Ui.Bind(popup, popup, "MessageButtonAction");
			return story;
		}

		/// <summary>
		/// TitleScene calls this too, so each scene gets its own save/load popup.
		/// </summary>
		public static csSaveLoadController BuildSaveLoadPopup(Transform _ui)
		{
			GameObject popup = Ui.Make("PopupSaveLoad", _ui, false);
			// Unlike the cover clips, this clip is declared with DeclareEnableClip and sits on the
			// popup object itself.
			popup.AddComponent<Animator>().DeclareEnableClip(("StartAnimationDone", 0.3f));
			csSaveLoadController saveLoad = popup.AddComponent<csSaveLoadController>();
			saveLoad.mDescTitleLabel = Ui.Label("SaveLoadTitle", popup.transform);
			saveLoad.mGridObject = Ui.Make("SaveLoadGrid", popup.transform);
			saveLoad.mGridObject.AddComponent<UIGrid>();
			Ui.Button("SaveLoadClose", popup.transform, popup, "ButtonActionClose");
			return saveLoad;
		}
	}

	/// <summary>The editor's saved state of a popup: shown while the scene starts, hidden after.</summary>
	public class HiddenAfterStart : MonoBehaviour
	{
		/// <summary>
		/// The popup's csPopupMessage was added before this component, so in EngineHost.Step's
		/// Start pass its Start runs first; this one then deactivates the object, and because Start
		/// runs only once per component, showing the popup later is not undone.
		/// </summary>
		void Start()
		{
			gameObject.SetActive(false);
		}
	}
}
