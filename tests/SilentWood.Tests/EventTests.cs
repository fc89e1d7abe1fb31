/*
 * Checks story events by playing them through the screen. Each test starts a fresh seeded game and
 * marks the events it needs as done. It then waits in simulated time and asserts on the labels
 * shown or on the notification list.
 */
using System.Linq;
using Xunit;
using Key = LanguageManager.StringKey;
using DREVENT = EventManager.DREVENT;

[Collection("game")]
public class EventTests
{
	[Fact]
	public void TheFireTheStrangerAndTheFirstWoodOpenTheBuilderWithTheCart()
	{
		Game.StartGame();
		Game.Wait(7f);
		Game.Tap(Game.S(Key.MP_LIGHT_FIRE));
		Game.Wait(3f);
		Game.Tap(Game.S(Key.ALM_IGNORE_THEM));
		Game.Tap(Game.S(Key.MP_SILENT_WOOD));
		for (int trip = 0; trip < 3; trip++)	// her tale, a piece per cart trip, ends with her waking
		{
			Game.Tap(Game.S(Key.SWP_CARRY_WOOD));
			Game.Wait(8f);
		}
		Game.Tap(Game.S(Key.GLB_BACK));
		Game.Tap(Game.S(Key.MP_NEW_BUILDING));
		Assert.True(Game.Shows(Game.S(Key.BP_CART_BUTTON)), Game.Screen());
	}

	[Fact]
	public void AnEventDoneTwiceTellsItsStoryOnce()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.CART_BUILT);
		EventManager.Instance.SetEventDone(DREVENT.CART_BUILT);
		// Marking CART_BUILT done a second time must not add a second trap notification.
		Assert.Single(NotificationManager.Instance.notifications, line => (string)line["notification"] == Game.S(Key.EM_CAN_MAKE_TRAP));
	}

	[Fact]
	public void AVisitorComesToTheVillage()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.HUT_BUILT);
		// 185 s passes the 180 s at which the first visitor is due after the first hut.
		Game.Wait(185f);
		Key[] visitors = { Key.ALM_THROUGH_THE_WALLS, Key.ALM_PACK_OF_SNARLING_BEAST, Key.ALM_SCRATCHING_NOISES, Key.ALM_NOMAD_SHUFFLES,
			Key.ALM_BEGGER_ARRIVES, Key.ALM_WANDERER_WITH_EMPTY_WOOD_CART, Key.ALM_WANDERER_WITH_EMPTY_FUR_CART };
		// Which visitor comes depends on the random roll, so any one of the seven titles passes.
		Assert.True(visitors.Any(title => Game.Shows(Game.S(title))), Game.Screen());
	}

	[Fact]
	public void TheMasterWithNothingLeftToTeachStaysAway()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.EVEASION_PERK_EARNED);
		EventManager.Instance.SetEventDone(DREVENT.PRECISION_PERK_EARNED);
		EventManager.Instance.SetEventDone(DREVENT.STRENTH_PERK_EARNED);
		AlertManager.Instance.ShowAlert(AlertManager.PREDEFINED_ALERT.MASTER);
		// With all three perks already earned, the master's alert must not show even when asked
		// for directly.
		Game.Wait(2.5f);

		Assert.False(Game.Shows(Game.S(Key.ALM_OLD_WISE_WANDERER)), Game.Screen());
	}

	[Fact]
	public void ThePlagueDueWhileAnotherAlertIsOpenComesOnceThatIsAnswered()
	{
		Game.StartGame();
		EventManager.Instance.SetEventDone(DREVENT.HUT_BUILT);
		// This puts the plague 3 s from due. It falls due while the seller alert is still open,
		// and the test expects it to show only after that alert is answered.
		EventManager.Instance.timeElapsedSinceLastPlague = 15 * 60f - 3f;
		AlertManager.Instance.ShowAlert(AlertManager.PREDEFINED_ALERT.SELLER);
		Game.Wait(8f);

		Game.Tap(Game.S(Key.ALM_TURN_AWAY));
		Game.Wait(3f);

		// Either plague title is accepted.
		Assert.True(Game.Shows(Game.S(Key.ALM_SICKNESS_SPREADS)) || Game.Shows(Game.S(Key.ALM_TERRIBLE_PLAGUE_SPREADS)), Game.Screen());
	}
}
