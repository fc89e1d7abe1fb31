/*
 * Checks the workshop's waterskin and the sound setting through the screen. Waterskin tests open
 * the workshop with 50 leather. They then check the crafted flag, the leather left and the water
 * an embark gets. The sound test turns sound off in settings, restores the volume by hand,
 * restarts and expects the saved setting to win.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("game")]
public class WorkshopTests
{
	// A started game with the workshop built and leather in stock, the Workshop opened from the main view.
	static void OpenWorkshop()
	{
		Game.StartGame();
		SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.LEATHER, 50 } }, false);
		EventManager.Instance.SetEventDone(EventManager.DREVENT.WORKSHOP_BUILT);
		GameManagerScript.Instance.buttonTitleWorkshopNew = false;
		Game.Wait(2f);
		Game.Tap(Game.S(LanguageManager.StringKey.MP_WORKSHOP));
	}

	[Fact]
	public void CraftingAWaterskinTakesTheLeatherAndCarriesMoreWater()
	{
		OpenWorkshop();
		Game.Tap(Game.S(LanguageManager.StringKey.WSP_WATERSKIN_BUTTON));
		// The label containing "(50" is tapped, which is the choice that spends the 50 leather
		// checked next.
		Game.Tap("(50");

		Assert.True(EventManager.Instance.IsEventDone(EventManager.DREVENT.WATERSKIN_BOUGHT));
		Assert.Equal(0, SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.LEATHER));
		// One cured meat is put in the pack so Embark succeeds and the hero's water can be read.
		DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.CURED_MEAT] = 1;
		Assert.True(DustyPathManager.Instance.Embark());
		// With the waterskin, the expedition carries a maximum of 20 water.
		Assert.Equal(20, DustyPathManager.Instance.hero.maxWater);
	}

	[Fact]
	public void ASecondWaterskinIsRefused()
	{
		OpenWorkshop();
		EventManager.Instance.SetEventDone(EventManager.DREVENT.WATERSKIN_BOUGHT);
		Game.Tap(Game.S(LanguageManager.StringKey.WSP_WATERSKIN_BUTTON));
		// Once the waterskin flag is set, the craft is refused. The refusal text shows and no
		// leather is spent.
		Game.Wait(1f);

		Assert.True(Game.Shows(Game.S(LanguageManager.StringKey.WSP_CANT_CRAFT_WATERSKIN)));
		Assert.Equal(50, SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.LEATHER));
	}

	[Fact]
	public void SoundOffSurvivesARestart()
	{
		Game.StartGame();
		Assert.Equal(1f, AudioListener.volume);	// sound on: full volume
		GameManagerScript.Instance.LoadBuilderView(GameManagerScript.Instance.currentView);
		Game.Wait(0.5f);
		Game.Tap(Game.S(LanguageManager.StringKey.BP_SETTINGS_BUTTON));
		Game.Tap(Game.S(LanguageManager.StringKey.SEP_SOUND_OFF));
		Assert.Equal(0f, AudioListener.volume);
		// The volume is put back to full by hand, so only the saved preference can turn it off
		// again after the restart.
		AudioListener.volume = 1f;

		Game.Restart();

		Assert.Equal(0f, AudioListener.volume);
		// The setting is stored in PlayerPrefs under "isSoundOff" as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("isSoundOff"));
	}
}
