using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using Key = LanguageManager.StringKey;
using SUPPLY = SupplyManager.SUPPLY;

[Collection("game")]
public class EndGameTests
{
	static GameObject View()
	{
		return GameManagerScript.Instance.currentView;
	}

	// Alien alloy put in the stores, the star ship opened, the hull reinforced with all of it, the ship lifted off.
	static void LiftOff(int alloy)
	{
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.ALIEN_ALLOY, alloy } }, false);
		GameManagerScript.Instance.LoadStarShipView(View());
		Game.Wait(0.1f);
		// One hull upgrade per unit of alloy, so all of it is spent.
		for (int n = 0; n < alloy; n++)
			Game.Tap(Game.S(Key.SSP_UPGRADE_HP));
		// Lift-off is refused until the ship is ready, as the tap straight after opening the ship
		// shows below.
		Game.Wait(10f);
		Game.Tap(Game.S(Key.SSP_LIFT_OFF));
		Assert.NotNull(View().GetComponent<SpaceViewScript>());
	}

	[Fact]
	public void TheStarShipIsUpgradedWithAlloyAndLiftsOffOnceReady()
	{
		Game.StartGame();
		// Two alloy: one for the hull, one for the thrusters, so the third upgrade tap finds none.
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.ALIEN_ALLOY, 2 } }, false);
		EventManager.Instance.SetEventDone(EventManager.DREVENT.STARSHIP_UNLOCKED);
		GameManagerScript.Instance.LoadDustyPathView(View());
		Game.Wait(0.1f);
		Game.Tap(Game.S(Key.DP_STARSHIP_BUTTON));

		Game.Tap(Game.S(Key.SSP_UPGRADE_HP));
		Game.Tap(Game.S(Key.SSP_UPGRADE_THRUSTERS));
		Game.Tap(Game.S(Key.SSP_UPGRADE_HP));	// no alloy left
		Assert.Equal(6, StarShipManager.Instance.hullHP);
		Assert.Equal(3, StarShipManager.Instance.thrusterCount);
		Assert.Equal(0, Game.Stock(SUPPLY.ALIEN_ALLOY));
		Game.Tap(Game.S(Key.GLB_BACK));	// the ship keeps what the alloy bought
		Game.Tap(Game.S(Key.DP_STARSHIP_BUTTON));
		Assert.Equal(6, StarShipManager.Instance.hullHP);

		// Tapped too early: the view stays the star ship.
		Game.Tap(Game.S(Key.SSP_LIFT_OFF));
		Assert.NotNull(View().GetComponent<StarShipViewScript>());
		Game.Wait(10f);
		Game.Tap(Game.S(Key.SSP_LIFT_OFF));
		Assert.NotNull(View().GetComponent<SpaceViewScript>());
		// The space view shows the thrusters, then the hull on the next line.
		Assert.True(Game.Shows(Game.S(Key.SVP_THRUSTERS) + " 3\n" + Game.S(Key.SVP_HULL_HP) + " 6"), Game.Screen());
	}

	[Fact]
	public void AStrongHullOutlastsTheMeteorsAndEndsTheGame()
	{
		Game.StartGame();
		LiftOff(20);

		// 85 s is long enough for the meteor flight to end with 20 hull upgrades.
		Game.Wait(85f);

		Assert.NotNull(View().GetComponent<GameOverScript>());
		Assert.True(GameManagerScript.Instance.isGameOver);
	}

	[Fact]
	public void ABareHullCrashesBackToTheStarShip()
	{
		Game.StartGame();
		LiftOff(0);

		// With no upgrades, the hull fails within 60 s.
		Game.Wait(60f);

		Assert.NotNull(View().GetComponent<StarShipViewScript>());
		Assert.False(GameManagerScript.Instance.isGameOver);
	}

	[Fact]
	public void AVisitorDueDuringTheFlightComesOnceTheShipIsBack()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(EventManager.DREVENT.HUT_BUILT);
		Game.Wait(165f);	// the first visitor is due 180 s after the first hut
		// LiftOff itself waits 10.1 s, so the flight starts at 175.1 s; 15 s later, at 190.1 s,
		// the visitor is overdue.
		LiftOff(0);

		Game.Wait(15f);	// the visitor falls due in the flight
		Assert.NotNull(View().GetComponent<SpaceViewScript>());
		Game.Wait(45f);	// the bare hull crashes back to the star ship, where the visitor comes
		Assert.NotNull(View().GetComponent<AlertViewScript>());
	}

	[Fact]
	public void RestartAfterTheGameOverDeletesTheSavesAndShowsTheStartAgain()
	{
		Game.StartGame();
		// Saves are written first so that the restart has files to delete.
		EventManager.Instance.SaveData();
		SupplyManager.Instance.SaveData();
		GameManagerScript.Instance.LoadGameOverView(View());
		Game.Wait(6f);	// the buttons come up one by one

		// The first tap only asks to confirm; the second one restarts.
		Game.Tap(Game.S(Key.GOP_RESTART));
		Assert.True(Game.Shows(Game.S(Key.GOP_SURE_ABOUT_RESTART)), Game.Screen());
		Game.Tap(Game.S(Key.GOP_RESTART));

		Assert.False(File.Exists(Path.Combine(Game.DataFolder, "supplies.dat")));
		Assert.False(EventManager.Instance.IsEventDone(EventManager.DREVENT.GAME_STARTED));
		// 30 s covers the intro again, as StartGame waits before its start button.
		Game.Wait(30f);
		Assert.True(Game.Shows(Game.S(Key.SP_A_DARK_ROOM)), Game.Screen());
	}
}
