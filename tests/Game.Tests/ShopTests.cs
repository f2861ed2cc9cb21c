/*
 * Drives the cash store through its UI and checks zem, life, speed and hint purchases. Each test
 * seeds a zem balance and opens the store with OpenStore. It then taps controls by name through
 * Tap, which advances one frame so the next assertion sees the result.
 */
using System.Linq;
using Billing;
using GameHost;
using UnityEngine;
using Xunit;

public class ShopTests : World
{
	csCashStorePopupController mStore;

	static string Zem() { return csCashItemInfoManager.GetInstance().GetItemCount("CURRENT_PLAYER_ZEM"); }

	/// <summary>
	/// Fails the test when Ui.Tap returns anything but null. The single Step lets the tapped
	/// control react before the caller asserts.
	/// </summary>
	static void Tap(string _name, int _nth = 0)
	{
		Assert.Null(Ui.Tap(_name, _nth));
		EngineHost.Step();
	}

	/// <summary>
	/// Only active HintCover objects count, so a hint whose cover was hidden after purchase drops
	/// out.
	/// </summary>
	static int Covers() { return EngineHost.Objects.Count(o => o.name == "HintCover" && o.activeInHierarchy); }

	static string Label(string _name) { return GameObject.Find(_name).GetComponent<UILabel>().text; }

	// The store of that scene, opened by its button.
	void OpenStore(string _zem, string _scene = TitleScene.Name)
	{
		// The balance is added before the scene loads, so it is in place before the store first
		// reads it.
		csCashItemInfoManager.GetInstance().AddItemCount("CURRENT_PLAYER_ZEM", _zem);
		Scenes.RegisterAll();
		EngineHost.LoadScene(_scene);
		EngineHost.Run(3f);
		mStore = GameObject.Find("CashStore").GetComponent<csCashStorePopupController>();
		Tap("StoreButton");
	}

	[Fact]
	public void APurchaseAnsweredUnpaidCreditsNothing()
	{
		OpenStore("0");
		Tap("Charge100");
		Assert.Equal("0", Zem());
		Assert.Contains("csSolrofenInAppManager not paid:item_type_100", EngineHost.Log);
	}

	[Fact]
	public void ATestMadePaidPurchaseCreditsItsZemOnce()
	{
		OpenStore("0");
		// Only the next purchase is paid, so the second Charge30 tap below goes unpaid and the
		// balance stays 30.
		BillingStandIn.PayNextPurchaseForTest();
		Tap("Charge30");
		Assert.Equal("30", Zem());
		Tap("Charge30");
		Assert.Equal("30", Zem());
	}

	[Fact]
	public void LivesCostZemAndTooFewZemLeadToTheChargeTab()
	{
		// Four zem pay for one 10-life pack and leave 1. One is too few for a second pack, so the
		// second attempt shows the message instead of buying.
		OpenStore("4");
		int lives = int.Parse(csHeartInfoManager.GetInstance().GetHeartCount());
		Tap("TabHeart");
		Tap("Lives10");
		Tap("StoreYes");
		Assert.Equal((lives + 10).ToString(), csHeartInfoManager.GetInstance().GetHeartCount());
		Assert.Equal("1", Zem());

		Tap("Lives10");
		Tap("StoreYes");
		Assert.Equal(LO.SysString("sys_event_script_type_6"), Label("StoreMessageLabel"));
		// Confirming that message moves to the charge tab without spending the remaining zem.
		Tap("StoreYes");
		Assert.Equal("1", Zem());
		Assert.True(mStore.mChargeTab.activeSelf);
		Assert.False(mStore.mHeartTab.activeSelf);
	}

	[Fact]
	public void ASpeedLevelBoughtInPlayRaisesTheHeroinesSpeed()
	{
		OpenStore("2", PlayScene.Name);
		csCharacterController heroine = GameObject.Find("Player").GetComponent<csCharacterController>();
		Assert.Null(GameObject.Find("KeyPad"));
		Tap("TabSpeed");
		Assert.Equal(1.5f, heroine.mSpeed, 3);
		Tap("SpeedUp");
		Tap("StoreYes");
		Assert.Equal("16", csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed());
		Assert.Equal(1.6f, heroine.mSpeed, 3);
		Assert.Equal("0", Zem());
		Tap("StoreClose");
		Assert.NotNull(GameObject.Find("KeyPad"));
	}

	[Fact]
	public void AHintPageBoughtForOneZemIsReadInTheDiaryALockedOneAsksFirst()
	{
		OpenStore("1");
		Tap("TabHint");
		Assert.Equal(4, Covers());
		// Row 1 is still covered, so tapping it asks for confirmation rather than opening the
		// diary. Once bought, the same tap opens the hint_2 page.
		Tap("HintRow", 1);
		Assert.Equal(LO.SysString("sys_event_script_type_7"), Label("StoreMessageLabel"));
		Assert.Null(GameObject.Find("Diary"));
		Tap("StoreYes");
		Assert.Equal("0", Zem());
		Assert.Equal(3, Covers());

		Tap("HintRow", 1);
		Assert.Equal(LO.String("hint_2_title"), Label("DiaryTitle"));
		Assert.Equal(LO.String("hint_2_body"), Label("DiaryText"));
		Tap("DiaryClose");
		Tap("HintRow", 0);
		Assert.Null(GameObject.Find("Diary"));
	}
}
