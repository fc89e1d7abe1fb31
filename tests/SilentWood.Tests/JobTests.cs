using System.Collections.Generic;
using UnityEngine;
using UnityStandIn;
using Xunit;
using Key = LanguageManager.StringKey;
using DREVENT = EventManager.DREVENT;
using SUPPLY = SupplyManager.SUPPLY;

[Collection("game")]
public class JobTests
{
	// Taps the farm plot in that column and row, where FarmViewScript lays its 4 x 5 plots out.
	static void TapPlot(int column, int row)
	{
		// Four columns across the width, less the padding on both sides; with a width of 640 and a
		// padding of 10, each column is 155.
		float width = (BaseViewScript.deviceWidth - 2 * BaseViewScript.padding) / 4;
		// Five rows share the height that is left below the buttons and paddings.
		float height = (BaseViewScript.deviceHeight - 4 * BaseViewScript.buttonSize.y - 3 * BaseViewScript.padding) / 5;
		// World y grows upward, so rows go down from topLeft; the screen point comes out counted
		// from the bottom, as Player.Tap takes it.
		Vector3 point = Camera.main.WorldToScreenPoint(BaseViewScript.topLeft + new Vector3(BaseViewScript.padding + (column + 0.5f) * width,
			-3 * BaseViewScript.padding - 2 * BaseViewScript.buttonSize.y - (row + 0.5f) * height, 0));
		Player.Tap(point.x, point.y);
	}

	// A started game with the farm unlocked and what setUp puts there, the farm view opened.
	static void OpenFarm(System.Action setUp)
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.SILENT_FOREST_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.WISE_FARMER_ADVISE);
		GameManagerScript.Instance.buttonTitleSilentForestNew = false;
		setUp();
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_SILENT_WOOD));
		Game.Tap(Game.S(Key.FM_FARM));
	}

	[Fact]
	public void TheFireTakesWoodAndWithoutWoodIsRefused()
	{
		Game.StartGame();
		// Set straight in the dictionary, with no notification.
		SupplyManager.Instance.supplies[SUPPLY.WOOD] = 0;
		Game.Tap(Game.S(Key.MP_LIGHT_FIRE));
		Assert.True(Game.Shows(Game.S(Key.SWM_ENOUGH_WOOD)), Game.Screen());
		Assert.Equal(FireManager.StateOfFire.Dead, FireManager.Instance.stateOfFire);

		SupplyManager.Instance.supplies[SUPPLY.WOOD] = 4;
		Game.Tap(Game.S(Key.MP_LIGHT_FIRE));

		// Lighting takes one of the 4 wood.
		Assert.Equal(3, Game.Stock(SUPPLY.WOOD));
		// The notification at index 0 must be the smouldering fire.
		Assert.Equal(Game.S(Key.SWM_FIRE_SMOLERING), NotificationManager.Instance.notifications[0]["notification"]);
		Assert.True(Game.Shows(Game.S(Key.MP_STOKE_FIRE)), Game.Screen());
	}

	[Fact]
	public void TheBuilderBuildsACartATrapAndAHutThenRefusesWhenShort()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.BUILD_BUTTON_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.CART_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.TRAP_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.HUT_UNLOCKED);
		SupplyManager.Instance.supplies[SUPPLY.WOOD] = 100;
		GameManagerScript.Instance.buttonTitleBuilderNew = false;
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_BUILDER));

		Game.Tap(Game.S(Key.BP_CART_BUTTON));
		// The trailing space keeps "(10 " from matching a "(100" label.
		Game.Tap("(10 ");
		Game.Tap(Game.S(Key.BP_TRAP_BUTTON));
		Game.Tap("(10 ");
		Game.Tap(Game.S(Key.BP_HUT_BUTTON));
		Game.Tap("(80 ");
		Assert.True(EventManager.Instance.IsEventDone(DREVENT.CART_BUILT));
		Assert.Equal(1, WorkForceManager.Instance.TotalTrapCount());
		Assert.Equal(1, WorkForceManager.Instance.TotalHutCount());
		// 10 + 10 + 80 = 100, the whole stock.
		Assert.Equal(0, Game.Stock(SUPPLY.WOOD));

		Game.Tap(Game.S(Key.BP_TRAP_BUTTON));
		// A second trap costs 15; with no wood left, the count stays 1.
		Game.Tap("(15 ");
		Assert.True(Game.Shows(Game.S(Key.SM_NEED) + " 15"), Game.Screen());
		Assert.Equal(1, WorkForceManager.Instance.TotalTrapCount());
	}

	[Fact]
	public void TheSuppliesScreenListsTheStores()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.SUPPLIES_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.BUILD_BUTTON_UNLOCKED);
		GameManagerScript.Instance.buttonTitleBuilderNew = false;
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.FUR, 12 } }, false);
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_SUPPLIES));

		// The name and the count are on separate lines; the stock starts at 4 wood.
		Assert.True(Game.Shows(Game.S(Key.SUP_WOOD_BUTTON) + "\n4"), Game.Screen());
		Assert.True(Game.Shows(Game.S(Key.SUP_FUR_BUTTON) + "\n12"), Game.Screen());
		// Meat is not in the stores, so it gets no row.
		Assert.False(Game.Shows(Game.S(Key.SUP_MEAT_BUTTON) + "\n"), Game.Screen());
	}

	[Fact]
	public void AMerchantBuyTakesThePriceAndAddsTheGoods()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.TRADING_POST_BUILT);
		// 300 fur pays for ten scales: 1 + 10 = 11.
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.FUR, 300 }, { SUPPLY.SCALE, 1 } }, false);
		GameManagerScript.Instance.buttonTitleMerchantNew = false;
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_MERCHANT));

		Game.Tap(Game.S(Key.MHNP_SCALES_BUTTON));
		Game.Tap("(300 ");

		Assert.Equal(0, Game.Stock(SUPPLY.FUR));
		Assert.Equal(11, Game.Stock(SUPPLY.SCALE));
	}

	[Fact]
	public void TheDustyPathRefusesNoMeatAndTooHeavyThenEmbarks()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.DUSTY_PATH_UNLOCKED);
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.CURED_MEAT, 11 } }, false);
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_DUSTY_PATH));

		Game.Tap(Game.S(Key.DP_EMBARK_BUTTON));
		Assert.True(Game.Shows(Game.S(Key.DPM_NOT_ENOUGH_CM)), Game.Screen());

		for (int n = 0; n < 11; n++)	// the cured meat stepper is the only one shown
			Game.Tap("+");
		Game.Tap(Game.S(Key.DP_EMBARK_BUTTON));
		Assert.True(Game.Shows(Game.S(Key.DPM_TOO_HEAVY)), Game.Screen());

		Game.Tap("-");
		Game.Tap(Game.S(Key.DP_EMBARK_BUTTON));
		Assert.NotNull(GameManagerScript.Instance.currentView.GetComponent<MapViewScript>());
		Assert.Equal(10, DustyPathManager.Instance.hero.supplies[SUPPLY.CURED_MEAT]);
		Assert.Equal(1, Game.Stock(SUPPLY.CURED_MEAT));
	}

	[Fact]
	public void APerkEarnedShowsInThePerksView()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.DUSTY_PATH_UNLOCKED);
		// Forgiving the thief earns the stealth perk, and no other perk.
		AlertManager.Instance.ShowAlert(AlertManager.PREDEFINED_ALERT.THIEF);
		Game.Wait(2.5f);
		Game.Tap(Game.S(Key.ALM_FORGIVE_HIM));
		Game.Tap(Game.S(Key.ALM_LEAVE));
		Game.Tap(Game.S(Key.MP_DUSTY_PATH));

		Game.Tap(Game.S(Key.DP_PERKS_BUTTON));

		Assert.True(Game.Shows(Game.S(Key.PP_STEALTH)), Game.Screen());
		Assert.False(Game.Shows(Game.S(Key.PP_SCOUT)), Game.Screen());
	}

	[Fact]
	public void ACornPlotPlantedGrowsAndIsHarvested()
	{
		OpenFarm(() =>
		{
			SilentForestManager.Instance.totalWoodCountAccumulated = 200;	// clears the first plot of trees
			SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.CORN, 100 } }, false);
		});

		TapPlot(1, 2);	// plot 9, the first the wood clears
		Game.Tap(Game.S(Key.FM_CULTIVATE_CORN));
		// All 100 corn goes into the plot.
		Assert.Equal(0, Game.Stock(SUPPLY.CORN));
		Assert.Equal(FarmMananger.FARMPLOT_TYPE.CORN_PLOT, (FarmMananger.FARMPLOT_TYPE)FarmMananger.Instance.mapDictionary[9]["type"]);

		// After 120 s, harvesting the 100 planted gives 500.
		Game.Wait(120f);
		TapPlot(1, 2);
		Assert.Equal(500, Game.Stock(SUPPLY.CORN));
	}

	[Fact]
	public void TheFarmsHensAreHeardAndNoCowUntilOneIsThere()
	{
		// A poultry plot on plot 9 and no cow plot anywhere.
		OpenFarm(() => FarmMananger.Instance.mapDictionary[9]["type"] = FarmMananger.FARMPLOT_TYPE.PAULTRY_PLOT);
		// Cleared so that only sounds made during the wait count.
		Player.Output.Clear();

		Game.Wait(60f);

		Assert.Contains("sound: chickenSound", Player.Output);
		Assert.DoesNotContain("sound: cowSound", Player.Output);
	}

	[Fact]
	public void AVisitorsTradeIsAnsweredAsItsButtonSays()
	{
		Game.StartGame();
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.FUR, 20 } }, false);
		AlertManager.Instance.ShowAlert(AlertManager.PREDEFINED_ALERT.SELLER);
		Game.Wait(2.5f);

		// Ten scales cost the 20 fur: fur goes 20 to 0, scales 0 to 10.
		Game.Tap(Game.S(Key.ALM_BUY_TEN_SCALES));

		Assert.Equal(0, Game.Stock(SUPPLY.FUR));
		Assert.Equal(10, Game.Stock(SUPPLY.SCALE));
		Assert.True(Game.Shows(Game.S(Key.ALM_EXCHANGED_GOODS)), Game.Screen());
	}

	[Fact]
	public void AnExchangeForGoodsNotYetInTheStoresAddsThem()
	{
		Game.StartGame();
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.FUR, 25 } }, false);

		// Hens are not yet in the stores, so the exchange has to add the key.
		Assert.True(SupplyManager.Instance.ExchangeStock(new Dictionary<SUPPLY, int> { { SUPPLY.FUR, 25 } }, new Dictionary<SUPPLY, int> { { SUPPLY.HEN, 1 } }, false));

		Assert.Equal(0, Game.Stock(SUPPLY.FUR));
		Assert.Equal(1, Game.Stock(SUPPLY.HEN));
	}

	[Fact]
	public void AfterTheFreeUsesTheUnlockGoesUnpaidAndTheGateStaysClosed()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.BUILD_BUTTON_UNLOCKED);
		GameManagerScript.Instance.buttonTitleBuilderNew = false;
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_BUILDER));
		// Six free uses of the settings; the seventh shows the unlock screen.
		for (int use = 0; use < 6; use++)
		{
			Game.Tap(Game.S(Key.BP_SETTINGS_BUTTON));
			Game.Tap(Game.S(Key.GLB_BACK));
		}

		Game.Tap(Game.S(Key.BP_SETTINGS_BUTTON));
		Game.Wait(0.5f);
		Assert.True(Game.Shows(Game.S(Key.IAB_TITLE)), Game.Screen());
		Game.Tap(Game.S(Key.IAB_UNLOCK));

		// The unlock tap records no purchase, so the settings stay closed.
		Assert.False(PlayerPrefs.HasKey("com.galnomex.silentwoodfull"));
		Game.Tap(Game.S(Key.BP_SETTINGS_BUTTON));
		Game.Wait(0.5f);
		Assert.Null(GameManagerScript.Instance.currentView.GetComponent<SettingsViewScript>());
		Assert.True(Game.Shows(Game.S(Key.IAB_TITLE)), Game.Screen());
	}

	[Fact]
	public void AnEmbarkRefusedByTheTrialLeavesTheDustyPathWorking()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.DUSTY_PATH_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.FIRST_BONESPEAR);
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.CURED_MEAT, 2 } }, false);
		// The key is read as it stands; 6 marks the free uses as spent.
		PlayerPrefs.SetInt("timeToPurchse", 6);	// the six free uses spent
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_DUSTY_PATH));
		Game.Tap("+");	// cured meat; the bone spear is left unpacked
		Game.Tap(Game.S(Key.DP_EMBARK_BUTTON));
		Game.Wait(0.5f);
		Game.Tap(Game.S(Key.IAB_CANCEL));
		// Cleared so that only errors from the next tap count.
		Player.Output.Clear();

		Game.Tap("+");
		Assert.DoesNotContain(Player.Output, line => line.StartsWith("error:"));
		// The stepper still works after the refused embark: cured meat goes from 1 to 2.
		Assert.True(Game.Shows("2 " + Game.S(Key.DP_CURED_MEAT)), Game.Screen());
		Assert.True(Game.Shows("0 " + Game.S(Key.DP_BONE_SPEAR)), Game.Screen());
		Assert.NotNull(GameManagerScript.Instance.currentView.GetComponent<DustyPathViewScript>());
	}
}
