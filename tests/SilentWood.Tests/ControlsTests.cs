/*
 * Drives the opening controls and the worker steppers through the test player, using screen taps
 * and simulated waits. Tests that begin with StartGame get a game already past its start button.
 * Tests that begin with NewGame are still in the intro. The worker test marks events done and
 * stocks fur to open the hunter and tanner rows, then checks the stores after one production
 * interval.
 */
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;
using Xunit;
using SUPPLY = SupplyManager.SUPPLY;

[Collection("game")]
public class ControlsTests
{
	[Fact]
	public void StartButtonStartsTheGame()
	{
		Game.StartGame();

		Assert.True(EventManager.Instance.IsEventDone(EventManager.DREVENT.GAME_STARTED));
		// Game.Screen is passed as the failure message, so a failing assertion prints every label
		// on screen.
		Assert.True(Game.Shows(Game.S(LanguageManager.StringKey.MP_LIGHT_FIRE)), Game.Screen());
	}

	[Fact]
	public void HiddenStartButtonIgnoresTaps()
	{
		Game.NewGame();

		// The start button sits at the centre of the screen, hidden until the intro ends.
		Player.Tap(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
		// One simulated second passes after the tap. Neither the started event nor the dark room
		// text may appear.
		Game.Wait(1f);

		Assert.False(EventManager.Instance.IsEventDone(EventManager.DREVENT.GAME_STARTED));
		Assert.False(Game.Shows(Game.S(LanguageManager.StringKey.SP_A_DARK_ROOM)));
	}

	[Fact]
	public void WorkersAssignedWithTheSteppersProduceEveryTick()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(EventManager.DREVENT.SILENT_FOREST_UNLOCKED);
		EventManager.Instance.SetEventDone(EventManager.DREVENT.LODGE_BUILT);
		EventManager.Instance.SetEventDone(EventManager.DREVENT.TANNERY_BUILT);
		SupplyManager.Instance.AddToStock(new Dictionary<SUPPLY, int> { { SUPPLY.FUR, 5 } }, false);
		WorkForceManager.Instance.AddGatherer(3);
		Game.Wait(0.5f);
		Game.Tap(Game.S(LanguageManager.StringKey.MP_NEW_WORKERS));

		// The three gatherers are moved by stepper taps. Hunters go +, +, -, ending at 1, and
		// tanners go + to 1. That leaves 1 gatherer, as the next assertions check.
		TapSign(Game.S(LanguageManager.StringKey.SWP_HUNTERS), "+");
		TapSign(Game.S(LanguageManager.StringKey.SWP_HUNTERS), "+");
		TapSign(Game.S(LanguageManager.StringKey.SWP_HUNTERS), "-");
		TapSign(Game.S(LanguageManager.StringKey.SWP_TANNERS), "+");
		Assert.Equal(1, WorkForceManager.Instance.workforce[WorkForceManager.WORKER.HUNTER]);
		Assert.Equal(1, WorkForceManager.Instance.workforce[WorkForceManager.WORKER.TANNER]);
		Assert.Equal(1, WorkForceManager.Instance.workforce[WorkForceManager.WORKER.GATHERER]);
		int wood = Game.Stock(SUPPLY.WOOD), meat = Game.Stock(SUPPLY.MEAT), fur = Game.Stock(SUPPLY.FUR), leather = Game.Stock(SUPPLY.LEATHER);

		// Six seconds is enough for one round of output from each of the three workers.
		Game.Wait(6f);

		Assert.Equal(wood + 1, Game.Stock(SUPPLY.WOOD));
		Assert.Equal(meat + 1, Game.Stock(SUPPLY.MEAT));
		Assert.Equal(fur + 1 - 5, Game.Stock(SUPPLY.FUR));	// the hunter's fur, the tanner's 5
		Assert.Equal(leather + 1, Game.Stock(SUPPLY.LEATHER));
	}

	// Taps the "+" or "-" drawn on the stepper whose text contains rowText.
	static void TapSign(string rowText, string sign)
	{
		// The first label whose text contains the row text is taken as the stepper row.
		Label row = Player.Labels.First(label => label.text.Contains(rowText));
		// The sign must match the label text exactly, and its centre must lie inside the row's
		// rect. This way the "+" of another row is never picked.
		Label part = Player.Labels.First(label => label.text == sign && row.rect.Contains(label.rect.center));
		// The y is flipped against Screen.height because Tap takes points counted from the bottom,
		// like the camera screen points MapTests passes. The label rects count from the top.
		Player.Tap(part.rect.center.x, UnityEngine.Screen.height - part.rect.center.y);
	}
}
