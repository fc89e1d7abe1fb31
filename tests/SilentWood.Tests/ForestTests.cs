using Xunit;
using Key = LanguageManager.StringKey;
using DREVENT = EventManager.DREVENT;

[Collection("game")]
public class ForestTests
{
	[Fact]
	public void TheWoodCountSurvivesASaveAndLoad()
	{
		Game.NewGame();
		SilentForestManager.Instance.totalWoodCountAccumulated = 250;
		SilentForestManager.Instance.SaveData();

		Game.Restart();

		Assert.Equal(250, SilentForestManager.Instance.totalWoodCountAccumulated);
	}

	[Fact]
	public void TheCartBringsWoodThenIsBusyUntilItsTripEnds()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.SILENT_FOREST_UNLOCKED);
		EventManager.Instance.SetEventDone(DREVENT.FIRST_WOOD_IS_BROUGHT);
		NotificationManager.Instance.silentForestNotifications.Clear();	// her tale told: trips of 15 s
		GameManagerScript.Instance.buttonTitleSilentForestNew = false;
		Game.Wait(2f);
		Game.Tap(Game.S(Key.MP_SILENT_WOOD));

		Game.Tap(Game.S(Key.SWP_CARRY_WOOD));
		Assert.Equal(14, SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD]);
		Game.Tap(Game.S(Key.SWP_CARRY_WOOD));
		Assert.Equal(14, SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD]);
		Game.Wait(15f);
		Game.Tap(Game.S(Key.SWP_CARRY_WOOD));
		Assert.Equal(24, SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD]);
		Assert.Equal(20, SilentForestManager.Instance.totalWoodCountAccumulated);
	}
}
