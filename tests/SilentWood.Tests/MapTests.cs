/*
 * Runs expeditions on the map. Stores are filled, the pack is loaded on the Dusty Path, and the
 * player embarks. Steps are taken by tapping the map view's arrows at their screen positions.
 * Fights are won or lost by tapping and waiting. Each test then checks stores, flags or the
 * current view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityStandIn;
using Xunit;

[Collection("game")]
public class MapTests
{
	// A started game whose stores hold the pack; the pack loaded on the Dusty Path and the embark button tapped.
	static Hero Embark(Dictionary<SupplyManager.SUPPLY, int> pack)
	{
		Game.StartGame();
		return Pack(pack);
	}

	/// <summary>
	/// Pack leaves out StartGame, so it can send out a second expedition in the same game.
	/// </summary>
	static Hero Pack(Dictionary<SupplyManager.SUPPLY, int> pack)
	{
		// Supplies go into the stores first. Each unit is then moved to the pack by one
		// AddResource call, so a count of 5 means five calls.
		SupplyManager.Instance.AddToStock(pack, false);
		GameManagerScript.Instance.LoadDustyPathView(GameManagerScript.Instance.currentView);
		Game.Wait(0.1f);
		foreach (KeyValuePair<SupplyManager.SUPPLY, int> item in pack)
		{
			for (int n = 0; n < item.Value; n++)
				DustyPathManager.Instance.AddResource(item.Key);
		}
		Game.Tap(Game.S(LanguageManager.StringKey.DP_EMBARK_BUTTON));
		Assert.NotNull(MapView());
		// The returned hero lets a test edit the pack or health during the trip.
		return DustyPathManager.Instance.hero;
	}

	// The fight launched: ready, then the sword swung until the enemy falls and its loot is opened.
	static void WinTheFight()
	{
		// The short wait lets the fight screen come up before ready is tapped.
		Game.Wait(1.2f);
		Game.Tap(Game.S(LanguageManager.StringKey.AP_READY));
		// At most 40 swings, 0.5 s apart, stopping as soon as the loot button shows. Player.Tap is
		// used, so a swing button that is momentarily absent does not fail the test.
		for (int n = 0; n < 40 && !Game.Shows(Game.S(LanguageManager.StringKey.AP_LOOT)); n++)
		{
			Player.Tap(Game.S(LanguageManager.StringKey.AP_SWING));
			Game.Wait(0.5f);
		}
		Game.Tap(Game.S(LanguageManager.StringKey.AP_LOOT));
	}

	static MapViewScript MapView()
	{
		return GameManagerScript.Instance.currentView.GetComponent<MapViewScript>();
	}

	// Taps one of the map view's arrows.
	static void Step(Func<MapViewScript, GameObject> arrow)
	{
		// The arrow's world position is turned into a screen point so the tap lands on it.
		Vector3 point = Camera.main.WorldToScreenPoint(arrow(MapView()).transform.position);
		Player.Tap(point.x, point.y);
	}

	[Fact]
	public void StarvingLosesThePack()
	{
		Hero hero = Embark(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.CURED_MEAT, 1 }, { SupplyManager.SUPPLY.TORCH, 1 } });
		// The pack's meat is zeroed after embarking, so the next step starves.
		hero.supplies[SupplyManager.SUPPLY.CURED_MEAT] = 0;

		Step(view => view.eButton);

		Assert.NotNull(GameManagerScript.Instance.currentView.GetComponent<DustyPathViewScript>());
		// The torch is gone from both the pack and the stores.
		Assert.Equal(0, DustyPathManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.TORCH));
		Assert.Equal(0, SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.TORCH));
		// Index 0 is the newest notification.
		Assert.Equal(Game.S(LanguageManager.StringKey.FM_WORLD_FADES_DEFEATED), NotificationManager.Instance.notifications[0]["notification"]);
	}

	[Fact]
	public void CapturingTheIronMineSetsItsFlag()
	{
		Embark(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.CURED_MEAT, 5 } });
		int mine = Array.IndexOf(MapManager.Instance.places, (int)FightManager.CAPTURE_ATTACK_SEQUENCE.IRON_MINE);
		// The hero is put one cell west of the mine, so the east step lands on it. For example,
		// with a size of 10 and the mine at index 23, the hero goes to x = 2, y = 2, and the step
		// goes to x = 3.
		MapManager.Instance.heroX = mine % MapManager.size - 1;
		MapManager.Instance.heroY = mine / MapManager.size;

		Step(view => view.eButton);
		Assert.True(Game.Shows(Game.S(LanguageManager.StringKey.FM_IRON_MINE)));
		MapView().SetCurrentPlaceCaptured();	// as FightManager does once the sequence is through

		Assert.True(EventManager.Instance.IsEventDone(EventManager.DREVENT.IRON_MINE_CAPTURED));
		Assert.True(MapManager.Instance.captured[mine]);
	}

	[Fact]
	public void AnExpeditionWinsAFightAndBringsTheLootHome()
	{
		Hero hero = Embark(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.CURED_MEAT, 5 }, { SupplyManager.SUPPLY.IRON_SWORD, 1 } });

		Step(view => view.eButton);		// with the tests' seed a beast leaps out on this step
		// The step costs one water.
		Assert.Equal(hero.maxWater - 1, hero.currentWater);
		WinTheFight();
		Game.Tap(Game.S(LanguageManager.StringKey.SM_FUR));
		Game.Tap(Game.S(LanguageManager.StringKey.ALP_CONTINUE));
		// Stepping west returns to the starting cell. That ends the trip on the Dusty Path, with
		// the looted fur in the stores.
		Step(view => view.wButton);

		Assert.Equal(1, SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.FUR));
		Assert.NotNull(GameManagerScript.Instance.currentView.GetComponent<DustyPathViewScript>());
	}

	[Fact]
	public void TheFourthDampCaveOpensAtItsMouth()
	{
		Embark(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.CURED_MEAT, 5 } });

		// The capture sequence is launched directly rather than by walking to the cave.
		FightManager.Instance.LaunchCaptureSequence(FightManager.CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_D);
		Game.Wait(0.1f);

		Assert.True(Game.Shows(Game.S(LanguageManager.StringKey.FM_CAVE_MOUTH)), Game.Screen());
	}

	[Fact]
	public void ADefeatInAPlaceEndsItsCaptureSoTheNextLootCapturesNothing()
	{
		Dictionary<SupplyManager.SUPPLY, int> pack = new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.CURED_MEAT, 5 }, { SupplyManager.SUPPLY.IRON_SWORD, 1 } };
		Hero hero = Embark(pack);
		FightManager.Instance.LaunchCaptureSequence(FightManager.CAPTURE_ATTACK_SEQUENCE.HOUSE_A);
		Game.Wait(0.1f);
		Game.Tap(Game.S(LanguageManager.StringKey.FM_GO_INSIDE));
		Game.Wait(1.2f);
		Game.Tap(Game.S(LanguageManager.StringKey.AP_READY));
		// Health is set to 1 after ready, so the enemy wins. The loop then waits up to 20 s for
		// the death button.
		hero.currentHealth = 1;
		for (int n = 0; n < 40 && !Game.Shows(Game.S(LanguageManager.StringKey.AP_DEATH)); n++)
			Game.Wait(0.5f);
		Game.Tap(Game.S(LanguageManager.StringKey.AP_DEATH));
		Game.Wait(10f);	// the embark is ready again

		Pack(pack);
		FightManager.Instance.LaunchEnemyWithoutSound(FightManager.ENEMY.STRANGE_BIRD);	// as a step on a path does
		WinTheFight();
		Game.Tap(Game.S(LanguageManager.StringKey.ALP_CONTINUE));

		// The plain bird fight after the defeat must leave every place uncaptured.
		Assert.DoesNotContain(true, MapManager.Instance.captured);
		Assert.NotNull(MapView());
	}
}
