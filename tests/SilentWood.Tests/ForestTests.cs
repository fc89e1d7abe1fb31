/*
 * Checks that a cart trip and a trap check each bring their goods once, then stay busy. Wood and
 * trap finds are read straight from the supply stores.
 */
using Xunit;
using Key = LanguageManager.StringKey;
using DREVENT = EventManager.DREVENT;
using SUPPLY = SupplyManager.SUPPLY;

[Collection("game")]
public class ForestTests
{
	[Fact]
	public void TheCartAndTheTrapsBringTheirFindsThenAreBusyUntilTheirTimePasses()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.SILENT_FOREST_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.FIRST_WOOD_IS_BROUGHT);
		EventManager.Instance.SetEventDone(DREVENT.TRAPS_BUILT);
		NotificationManager.Instance.silentForestNotifications.Clear();	// her tale told: trips of 15 s
		GameManagerScript.Instance.buttonTitleSilentForestNew = false;
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_SILENT_WOOD));

		Game.Tap(Game.S(Key.SWP_CARRY_WOOD));
		// The first trip adds 10 wood.
		Assert.Equal(14, Game.Stock(SUPPLY.WOOD));
		Game.Tap(Game.S(Key.SWP_CARRY_WOOD));
		// A second tap during the same 15 s trip brings nothing.
		Assert.Equal(14, Game.Stock(SUPPLY.WOOD));
		Game.Wait(15f);
		Game.Tap(Game.S(Key.SWP_CARRY_WOOD));
		// Once 15 s have passed, a new trip adds 10 more, 14 to 24. The running total counts both
		// trips: 10 + 10 = 20.
		Assert.Equal(24, Game.Stock(SUPPLY.WOOD));
		Assert.Equal(20, SilentForestManager.Instance.totalWoodCountAccumulated);

		Game.Tap(Game.S(Key.SWP_CHECK_TRAPS));	// one trap, no bait: a fur, a meat, a tooth
		Assert.Equal(1, Game.Stock(SUPPLY.FUR));
		Assert.Equal(1, Game.Stock(SUPPLY.MEAT));
		Assert.Equal(1, Game.Stock(SUPPLY.TEETH));
		Game.Tap(Game.S(Key.SWP_CHECK_TRAPS));
		// The traps are still busy, so a second check adds no fur.
		Assert.Equal(1, Game.Stock(SUPPLY.FUR));
	}
}
