/*
 * Runs the game's modal event dialogs. A predefined event plays a cue sound and waits two seconds.
 * A ShowAlertX method then applies any immediate loss and builds an Alert from a private factory
 * that fixes its text, buttons and integer tag. ShowAlert(Alert) hands that alert to the view from
 * GameManagerScript and registers ReactToAlertDismissal as the tap callback. That switch keys on
 * tag and button index to charge or grant supplies through SupplyManager, set EventManager events,
 * change the workforce, and either close the dialog or chain into a follow-up alert. Only one
 * alert is open at a time: isAlertCurrentlyShown blocks new ones until Dismiss clears it, and tag
 * 3000 plus any unlisted tag are driven by data carried on each AlertButton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;


/**
 * This class is responsible for managing the show and dismisal of alerts.
 * Simple static functions in this class could be called (as marked later on) to show an alert without any
 * further concerns.
 * This class is also responssible for reacting to the user choices, and behave accordingly:
 * for example add or remove the said resource is choice was made by the player.
 */

public class AlertManager : BaseManager
{
	/// <summary>
	/// Category stored on each Alert. Every built-in factory in this class uses EVENT_ALERT_PAST.
	/// The type only matters in the two generic handlers, where BUILD_ALERT becomes the second
	/// argument of AddNotification and EVENT_ALERT_TRANSACTION adds a default notification.
	/// </summary>
	public enum ALERT_TYPE
	{
		EVENT_ALERT_PAST,
		/// <summary>
		/// In the default branch, a successful button on an alert of this type whose notification
		/// text is empty posts the ALM_TRADE_WAS_SUCCESSFUL string instead.
		/// </summary>
		EVENT_ALERT_TRANSACTION,
		TRADE_ALERT,
		/// <summary>
		/// Both generic handlers pass the result of currentAlert.type == BUILD_ALERT as the second
		/// argument of NotificationManager.AddNotification.
		/// </summary>
		BUILD_ALERT
	}

	/// <summary>
	/// Keys accepted by ShowAlert(PREDEFINED_ALERT). Each value picks one cue sound, or none, and
	/// one ShowAlertX method after the delay. A new value needs its own branch in
	/// ShowAlertAfterDelay, or the call plays its sound and then shows nothing.
	/// </summary>
	public enum PREDEFINED_ALERT
	{
		INITIAL_ALERT,
		WOOD_WRAPPED,
		SNARLING_BEAST,
		SCRATCHING_NOISE,
		SELLER,
		BEGGER,
		GAMBLER,
		TORN_TRAPS,
		GUN_SHOT,
		/// <summary>
		/// No sound branch exists for THIEF, so this alert arrives silently after the delay and is
		/// handled by ShowAlertH.
		/// </summary>
		THIEF,
		SCOUT,
		MASTER,
		WISE_FARMER,
		/// <summary>
		/// PLAGUE, DEAD_ALIEN and ALIEN_EGGS have no branch in the sound chain. They appear only in
		/// ShowAlertAfterDelay, so they get no cue.
		/// </summary>
		PLAGUE,
		DEAD_ALIEN,
		ALIEN_EGGS
	}

	/// <summary>
	/// True from the moment ShowAlert(Alert) accepts an alert until Dismiss runs. While it is set,
	/// every ShowAlert entry point returns at once, so requests are dropped rather than queued.
	/// </summary>
	private bool isAlertCurrentlyShown;
	/// <summary>
	/// The alert whose buttons the tap handler indexes into. Dismiss sets it to null, so a handler
	/// must read currentAlert, such as its buttons or type, before calling Dismiss.
	/// </summary>
	private Alert currentAlert;
	/// <summary>
	/// The last view that ShowAlert configured. Handlers call Feedback on it when a cost cannot be
	/// paid, and the dialog stays open. Dismiss does not clear this reference.
	/// </summary>
	private AlertViewScript currentAlertView;

	// Singleton
	public static AlertManager Instance;

	/// <summary>
	/// Registers this component as the shared Instance. A second instance logs an error but still
	/// overwrites Instance, so whichever manager ran Awake last is the one static callers reach.
	/// </summary>
	private void Awake()
	{
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of GameManagerScript!");
		}

		// Only for static contexts
		Instance = this;
	}

	/// <summary>
	/// Plays the cue sound for the event kind, then starts the delayed display. The sound plays
	/// immediately even if a dialog is already open, because the open-alert check only happens
	/// later inside the ShowAlertX method the coroutine reaches.
	/// </summary>
	public void ShowAlert(PREDEFINED_ALERT type)
	{
		if (type == PREDEFINED_ALERT.INITIAL_ALERT)
		{
			SoundManagerScript.Instance.MakeShufflingSound();
		}
		else if (type == PREDEFINED_ALERT.WOOD_WRAPPED)
		{
			SoundManagerScript.Instance.MakeShufflingSound();
		}
		else if (type == PREDEFINED_ALERT.SNARLING_BEAST)
		{
			SoundManagerScript.Instance.MakeDistantBeastSound();
		}
		else if (type == PREDEFINED_ALERT.SCRATCHING_NOISE)
		{
			SoundManagerScript.Instance.MakeScratchingSound();
		}
		else if (type == PREDEFINED_ALERT.SELLER)
		{
			// SELLER, BEGGER, GAMBLER, SCOUT, MASTER and WISE_FARMER all share the knock sound.
			// SNARLING_BEAST and TORN_TRAPS share the distant beast sound.
			SoundManagerScript.Instance.MakeKnockSound();
		}
		else if (type == PREDEFINED_ALERT.BEGGER)
		{
			SoundManagerScript.Instance.MakeKnockSound();
		}
		else if (type == PREDEFINED_ALERT.GAMBLER)
		{
			SoundManagerScript.Instance.MakeKnockSound();
		}
		else if (type == PREDEFINED_ALERT.TORN_TRAPS)
		{
			SoundManagerScript.Instance.MakeDistantBeastSound();
		}
		else if (type == PREDEFINED_ALERT.GUN_SHOT)
		{
			SoundManagerScript.Instance.MakeDistantGunshotSound();
		}
		else if (type == PREDEFINED_ALERT.THIEF)
		{
		}
		else if (type == PREDEFINED_ALERT.SCOUT)
		{
			SoundManagerScript.Instance.MakeKnockSound();
		}
		else if (type == PREDEFINED_ALERT.MASTER)
		{
			SoundManagerScript.Instance.MakeKnockSound();	
		}
		else if (type == PREDEFINED_ALERT.WISE_FARMER)
		{
			SoundManagerScript.Instance.MakeKnockSound();
		}

		// Each call starts its own coroutine, so two quick events both reach their ShowAlertX
		// methods. Any that arrive while a dialog is open are discarded there. As with any Unity
		// coroutine, deactivating this GameObject during the wait stops it.
		StartCoroutine(ShowAlertAfterDelay(type));
	}

	/// <summary>
	/// Waits, then routes the kind to its ShowAlertX method. The letters do not follow enum order:
	/// TORN_TRAPS goes to K, GUN_SHOT to L, THIEF to H and WISE_FARMER to Q. Check this table when
	/// adding a kind.
	/// </summary>
	IEnumerator ShowAlertAfterDelay(PREDEFINED_ALERT type)
	{
		// WaitForSeconds counts scaled time, so the delay stretches with Time.timeScale and never
		// finishes while the scale is zero.
		yield return new WaitForSeconds(2);

		if (type == PREDEFINED_ALERT.INITIAL_ALERT)
		{
			ShowAlertA();
		}
		else if (type == PREDEFINED_ALERT.WOOD_WRAPPED)
		{
			ShowAlertB();
		}
		else if (type == PREDEFINED_ALERT.SNARLING_BEAST)
		{
			ShowAlertC();
		}
		else if (type == PREDEFINED_ALERT.SCRATCHING_NOISE)
		{
			ShowAlertD();
		}
		else if (type == PREDEFINED_ALERT.SELLER)
		{
			ShowAlertE();
		}
		else if (type == PREDEFINED_ALERT.BEGGER)
		{
			ShowAlertF();
		}
		else if (type == PREDEFINED_ALERT.GAMBLER)
		{
			ShowAlertG();
		}
		else if (type == PREDEFINED_ALERT.TORN_TRAPS)
		{
			ShowAlertK();
		}
		else if (type == PREDEFINED_ALERT.GUN_SHOT)
		{
			ShowAlertL();
		}
		else if (type == PREDEFINED_ALERT.THIEF)
		{
			ShowAlertH();
		}
		else if (type == PREDEFINED_ALERT.SCOUT)
		{
			ShowAlertI();
		}
		else if (type == PREDEFINED_ALERT.MASTER)
		{
			ShowAlertJ();
		}
		else if (type == PREDEFINED_ALERT.WISE_FARMER)
		{
			ShowAlertQ();
		}
		else if (type == PREDEFINED_ALERT.PLAGUE)
		{
			ShowAlertR();
		}
		else if (type == PREDEFINED_ALERT.DEAD_ALIEN)
		{
			ShowAlertS();
		}
		else if (type == PREDEFINED_ALERT.ALIEN_EGGS)
		{
			ShowAlertT();
		}
	}

	/**
     * It internally handles the the presentation of a dialog.
     * Also it tags the dialog from the inside for bookkeeping purposes.
     * Every alert is given a unique tag which will later be used to determine
     * what action is needed to be taken in case of feedback.
     * 
     */

	public void ShowAlert(Alert alert)
	{
		// Callers that check the flag themselves are repeating this guard. The flag is raised
		// here, before the view is requested, so every later request is refused from this point
		// on.
		if (isAlertCurrentlyShown)
		{
			return;
		}
		isAlertCurrentlyShown = true;

		currentAlert = alert;
		// GameManagerScript supplies the view. The configuration below, including the tap
		// callback, is applied only when a non-null view comes back.
		AlertViewScript alertView = GameManagerScript.Instance.ShowAlertView();

		if (alertView != null)
		{
			alertView.title = currentAlert.title;
			alertView.subtitle = currentAlert.subtitle;

			// Labels are copied in list order. The index the view reports for a tap is therefore
			// the button's position in currentAlert.buttons, and the handlers index that list
			// directly.
			List<string> buttonLabels = new List<string>();
			for (int i = 0; i < currentAlert.buttons.Count; i++)
			{
				AlertButton button = currentAlert.buttons[i];
				buttonLabels.Add(button.title);
			}
			alertView.buttonLabels = buttonLabels;

			// The tag stays with the view and comes back as the first argument of
			// ReactToAlertDismissal, where it selects the switch case.
			alertView.tagLocal = alert.alert_tag;
			// Every tap on this view calls ReactToAlertDismissal with the tag and the tapped
			// index. Whether the dialog closes is decided there, not by the view.
			alertView.touchUpDelegate = ReactToAlertDismissal;

			// Stored so a handler can call Feedback on this view when a cost fails, leaving the
			// player on the same dialog.
			currentAlertView = alertView;
		}
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	}

	/**
     * From here in, the externally traceable functions are declared.
     * These functions could instantinate the desired dialogs (using some other functions defined afterwards)
     * and presents them to the user.
     */

	public void ShowAlertA()
	{
		// Every ShowAlertX returns early while a dialog is open. An event that fires during
		// another dialog is lost, not deferred.
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertA0());
	}

	/// <summary>
	/// No PREDEFINED_ALERT value routes here, so the purchase dialog, tag 2029, is reached only by
	/// calling this method directly.
	/// </summary>
	public void ShowAlertPurchase()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertN0());
	}

	public void ShowAlertB()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertB0());
	}

	/// <summary>
	/// Kills gatherers before the open-alert check. The loss therefore happens even when the dialog
	/// itself is skipped because another one is showing.
	/// </summary>
	public void ShowAlertC()
	{
		WorkForceManager.WORKER worker = WorkForceManager.WORKER.GATHERER;
		int count = WorkForceManager.Instance.workforce[worker];
		// Random.Range with int bounds excludes the upper bound, so the roll is 1 to 4, capped by
		// the gatherer count. With 2 gatherers and a roll of 4, 2 die. With 0 gatherers, 0 die.
		int killNum = Mathf.Min(UnityEngine.Random.Range(1, 5), count);
		WorkForceManager.Instance.KillGatherers(killNum);

		// With no gatherers the attack found nobody, so no alert is shown for it.
		if (isAlertCurrentlyShown || count == 0) { return; }
		ShowAlert(AlertC0());
	}

	public void ShowAlertD()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertD0());
	}

	public void ShowAlertE()
	{
		if (isAlertCurrentlyShown) { return; }

		// The compass offer, E1, appears only after COMPASS_AVAILABLE_TO_BUY is set and until
		// COMPASS_IS_BOUGHT is set. In every other state the plain trader, E0, is shown.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.COMPASS_AVAILABLE_TO_BUY) && !EventManager.Instance.IsEventDone(EventManager.DREVENT.COMPASS_IS_BOUGHT))
		{
			ShowAlert(AlertE1());
		}
		else
		{
			ShowAlert(AlertE0());
		}
	}

	public void ShowAlertF()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertF0());
	}

	public void ShowAlertG()
	{
		if (isAlertCurrentlyShown) { return; }

		// Range(0, 3) yields 0, 1 or 2. Both 0 and 2 are even, so the wood gamble G0 comes up two
		// times in three and the fur gamble M0 one time in three.
		if (UnityEngine.Random.Range(0, 3) % 2 == 0)	// Random alert
		{
			ShowAlert(AlertG0());
		}
		else
		{
			ShowAlert(AlertM0());
		}
	}

	public void ShowAlertH()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertH0());
	}

	public void ShowAlertI()
	{
		if (isAlertCurrentlyShown) { return; }

		// Once SCOUT_PERK_EARNED is set, I1 replaces I0, dropping the learn-skill button so the
		// perk cannot be taken twice.
		if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.SCOUT_PERK_EARNED))
		{
			ShowAlert(AlertI0());
		}
		else
		{
			ShowAlert(AlertI1());
		}
	}

	public void ShowAlertJ()
	{
		if (isAlertCurrentlyShown) { return; }
		// When all three perks are earned the teacher has nothing left to offer, so no dialog
		// appears. This keeps AlertJ1 from receiving an empty skill list unless a perk is earned
		// while J0 is open.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.EVEASION_PERK_EARNED) && EventManager.Instance.IsEventDone(EventManager.DREVENT.PRECISION_PERK_EARNED)
		    && EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED)) { return; }
		ShowAlert(AlertJ0());
	}

	public void ShowAlertK()
	{
		// Destroys 0 to 9 traps, since the upper bound is excluded. This runs before the
		// open-alert check, so the traps are lost even when no dialog follows.
		WorkForceManager.Instance.DestroyTraps(UnityEngine.Random.Range(0, 10));
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertK0());
	}

	public void ShowAlertL()
	{
		WorkForceManager.WORKER worker = WorkForceManager.WORKER.HUNTER;
		int count = WorkForceManager.Instance.workforce[worker];
		// Rolls 1 to 3 and caps the result by the hunter count. Unlike ShowAlertC there is no
		// zero-count check here, so L0 still appears when no hunter was lost.
		int killNum = Mathf.Min(UnityEngine.Random.Range(1, 4), count);
		WorkForceManager.Instance.KillHunters(killNum);

		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertL0());
	}

	public void ShowAlertQ()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertQ0());
	}

	public void ShowAlertR()
	{
		if (isAlertCurrentlyShown) { return; }
		// Range(1, 6) yields 1 to 5. The severe plague R3 therefore comes up one time in five, and
		// the ordinary plague R0 the other four.
		if (UnityEngine.Random.Range(1, 6) == 3)
		{
			ShowAlert(AlertR3());
		}
		else
		{
			ShowAlert(AlertR0());
		}
	}

	public void ShowAlertS()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertS0());
	}

	public void ShowAlertT()
	{
		if (isAlertCurrentlyShown) { return; }
		ShowAlert(AlertT0());
	}

	/*
     * In this part the tapping for each alert will be handled.
     * The logic is tag based. Each dialog has an id which is used to detect which dialog has been tapped.
     * Then tap (button) specific logic will be performed accordingly/
     */

	public void ReactToAlertDismissal(int tag, int index)
	{

		// Dispatches first on the tag each factory assigned, then on the button index. A tag with
		// no case falls to the default branch, which reads button data instead. In every chained
		// step Dismiss runs before ShowAlert, because ShowAlert refuses new alerts while the flag
		// is still set.
		switch (tag)
		{

			// Alert A0
		case (2001):
			if (index == 0)
			{
				// Investigating chains into A1. Any other index closes the dialog with no effect.
				Dismiss();
				ShowAlert(AlertA1());
			}
			else
			{
				Dismiss();
			}
			break;

			// Alert A1
		case (2002):
			// A1's only button closes. Several pure outcome cases below, such as 2012, 2014 and
			// 2022, do the same.
			Dismiss();
			break;


			// Alert B0
		case (2003):
			// Investigating chains into B1, and B1's reward is paid only when its button is
			// tapped.
			if (index == 0)
			{
				Dismiss();
				ShowAlert(AlertB1());
			}
			else
			{
				Dismiss();
			}
			break;

			// Alert B1
		case (2004):
			// B1 grants 100 wood and 10 fur on closing. The true argument is passed to AddToStock
			// in the same way as the other reward calls in this switch.
			SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.WOOD, 100 }, { SupplyManager.SUPPLY.FUR, 10 } }, true);
			Dismiss();
			break;

			// Alert C0
		case (2005):
			// C0 has a single button, so any tap leads to C1. The gatherer losses were already
			// applied in ShowAlertC.
			Dismiss();
			ShowAlert(AlertC1());
			break;

			// Alert C1
		case (2006):
			// C1 pays 100 meat, 100 fur and 10 teeth when closed.
			SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.MEAT, 100 }, { SupplyManager.SUPPLY.FUR, 100 }, { SupplyManager.SUPPLY.TEETH, 10 } }, true);
			Dismiss();
			break;

			// Alert D0
		case (2007):
			// Wood is removed before the index is checked, so investigating and ignoring both cost
			// a tenth of current stock. Integer division rounds down: 250 wood loses 25, and fewer
			// than 10 wood loses nothing.
			int count = SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD];
			SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.WOOD, count / 10 } }, true);

			if (index == 0)
			{
				// Range(0, 4) yields 0 to 3, and 0 and 2 are even. Teeth, from D1, and scales,
				// from D2, are therefore equally likely.
				if (UnityEngine.Random.Range(0, 4) % 2 == 0)
				{
					Dismiss();
					ShowAlert(AlertD1());
				}
				else
				{
					Dismiss();
					ShowAlert(AlertD2());
				}
			}
			else
			{
				Dismiss();
			}
			break;


			// Alert D1
		case (2008):
			// Reads wood after D0's removal. Starting from 250 wood, 225 remain and 225 / 50 gives
			// 4 teeth. Below 50 wood the reward is 0.
			int supply1 = SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD];
			SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.TEETH, supply1 / 50 } }, true);
			Dismiss();
			break;

			// Alert D2
		case (2009):
			int supply2 = SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD];
			// Same rule as D1, paid in scales instead of teeth.
			SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.SCALE, supply2 / 50 } }, true);
			Dismiss();
			break;


			// Alert E0
		case (2010):
			if (index == 0)
			{
				// ExchangeStock returns false when the trade cannot be made. The dialog then stays
				// open with a shortage message so the player can pick another offer. Here 20 fur
				// buys 10 scales.
				bool exchanged = SupplyManager.Instance.ExchangeStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 20 } },
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.SCALE, 10 } },
				    true);

				if (exchanged)
				{
					Dismiss();
					ShowAlert(AlertE2());
				}
				else
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
			}
			else if (index == 1)
			{
				// The second offer trades 30 fur for 10 teeth, with the same failure handling.
				bool exchanged = SupplyManager.Instance.ExchangeStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 30 } },
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.TEETH, 10 } },
				    true);

				if (exchanged)
				{
					Dismiss();
					ShowAlert(AlertE2());
				}
				else
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
			}
			else if (index == 2)
			{
				// The third offer trades 10 fur for 100 bait.
				bool exchanged = SupplyManager.Instance.ExchangeStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 10 } }, new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.BAIT, 100 } },
				    true);

				if (exchanged)
				{
					Dismiss();
					ShowAlert(AlertE2());
				}
				else
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
			}
			else if (index == 3)
			{
				// Index 3 turns the trader away without any exchange.
				Dismiss();
			}
			break;


			// Alert E1
		case (2011):
			// E1 repeats E0's first two trades. Only index 2 differs, offering the compass in
			// place of bait.
			if (index == 0)
			{
				bool exchanged = SupplyManager.Instance.ExchangeStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 20 } },
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.SCALE, 10 } },
				    true);

				if (exchanged)
				{
					Dismiss();
					ShowAlert(AlertE2());
				}
				else
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
			}
			else if (index == 1)
			{
				bool exchanged = SupplyManager.Instance.ExchangeStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 30 } },
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.TEETH, 10 } },
				    true);

				if (exchanged)
				{
					Dismiss();
					ShowAlert(AlertE2());
				}
				else
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
			}
			else if (index == 2)
			{
				// The compass costs 300 fur and 15 scales. A non-null return is treated as a
				// shortage. Only on null is COMPASS_IS_BOUGHT set, which stops ShowAlertE from
				// choosing E1 again.
				string reason = SupplyManager.Instance.RemoveStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 300 }, { SupplyManager.SUPPLY.SCALE, 15 } },
				    false);	// See if they are there

				if (reason != null)	// if the are not there
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					EventManager.Instance.SetEventDone(EventManager.DREVENT.COMPASS_IS_BOUGHT);
					Dismiss();
					ShowAlert(AlertE2());
				}
			}
			else if (index == 3)
			{
				Dismiss();
			}
			break;


			// Alert E2
		case (2012):
			Dismiss();
			break;


			// Alert F0
		case (2013):
			// The small donation gives 50 fur for 20 teeth through ExchangeStock. A failed
			// exchange keeps the dialog open with the shortage message.
			if (index == 0)
			{
				bool exchanged = SupplyManager.Instance.ExchangeStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 50 } },
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.TEETH, 20 } },
				    true);

				if (exchanged)
				{
					Dismiss();
					ShowAlert(AlertF1());
				}
				else
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
			}
			else if (index == 1)
			{
				// The modest donation doubles both sides: 100 fur for 40 teeth.
				bool exchanged = SupplyManager.Instance.ExchangeStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 100 } },
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.TEETH, 40 } },
				    true);

				if (exchanged)
				{
					Dismiss();
					ShowAlert(AlertF1());
				}
				else
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
			}
			else if (index == 2)
			{
				// Index 2 denies the beggar and closes with nothing exchanged.
				Dismiss();
			}
			break;


			// Alert F1
		case (2014):
			Dismiss();
			break;


			// Alert G0
		case (2015):
			if (index == 0)
			{
				// The small gamble stakes 100 wood. If the stake cannot be taken, the dialog stays
				// open. Otherwise a roll of 0 or 2 out of 0 to 2 returns 300, a net gain of 200,
				// and shows G1. A roll of 1 loses the stake and shows GM.
				string result = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.WOOD, 100 } }, true);

				if (result != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					if (UnityEngine.Random.Range(0, 3) % 2 == 0)
					{
						SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.WOOD, 300 } }, true);
						Dismiss();
						ShowAlert(AlertG1());
					}
					else
					{
						Dismiss();
						ShowAlert(AlertGM());
					}
				}

			}
			else if (index == 1)
			{
				// The big gamble stakes 500 wood and pays 1500 on a win, with the same
				// two-in-three odds.
				string result = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.WOOD, 500 } }, true);

				if (result != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					if (UnityEngine.Random.Range(0, 3) % 2 == 0)
					{
						SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.WOOD, 1500 } }, true);
						Dismiss();
						ShowAlert(AlertG1());
					}
					else
					{
						Dismiss();
						ShowAlert(AlertGM());
					}
				}

			}
			else if (index == 2)
			{
				Dismiss();
			}
			break;


			// Alert G1
		case (20150):
			// G1, M1 and GM are outcome alerts with one button each. Their rewards, or losses,
			// were settled before they were shown, so tapping only closes them.
			Dismiss();
			break;


			// Alert M0
		case (20152):
			// Fur version of the G0 gamble. It stakes 100 or 500 fur, pays 300 or 1500 back on an
			// even roll, and sends losses to the shared GM alert.
			if (index == 0)
			{
				string result = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 100 } }, true);

				if (result != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					if (UnityEngine.Random.Range(0, 3) % 2 == 0)
					{
						Dismiss();
						SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 300 } }, true);
						ShowAlert(AlertM1());
					}
					else
					{
						Dismiss();
						ShowAlert(AlertGM());
					}
				}

			}
			else if (index == 1)
			{
				string result = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 500 } }, true);

				if (result != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					if (UnityEngine.Random.Range(0, 3) % 2 == 0)
					{
						SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.FUR, 1500 } }, true);
						Dismiss();
						ShowAlert(AlertM1());
					}
					else
					{
						Dismiss();
						ShowAlert(AlertGM());
					}
				}

			}
			else if (index == 2)
			{
				Dismiss();
			}
			break;


			// Alert M1
		case (20153):
			Dismiss();
			break;


			// Alert GM
		case (20154):
			Dismiss();
			break;


			// Alert K0
		case (2016):
			// Tracking the beast leads to K1, which pays on closing. Ignoring closes with nothing.
			// The traps destroyed in ShowAlertK stay lost either way.
			if (index == 0)
			{
				Dismiss();
				ShowAlert(AlertK1());
			}
			else
			{
				Dismiss();
			}
			break;


			// Alert K1
		case (2017):
			// K1 grants 100 fur, 100 meat and 10 teeth.
			SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.FUR, 100 }, { SupplyManager.SUPPLY.MEAT, 100 }, { SupplyManager.SUPPLY.TEETH, 10 } }, true);
			Dismiss();
			break;


			// Alert L0
		case (2018):
			// L0's single button always continues to L1.
			Dismiss();
			ShowAlert(AlertL1());
			break;


			// Alert L1
		case (2019):
			// L1 grants 50 cured meat and 10 bullets when closed.
			SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() { { SupplyManager.SUPPLY.CURED_MEAT, 50 }, { SupplyManager.SUPPLY.BULLET, 10 } }, true);
			Dismiss();
			break;


			// Alert H0
		case (2020):
			// CAUGHT_THEIF is set whichever button is tapped. Index 0, the kill button, leads to
			// H2. Any other index, forgive, leads to H1.
			EventManager.Instance.SetEventDone(EventManager.DREVENT.CAUGHT_THEIF);

			if (index == 0)
			{
				Dismiss();
				ShowAlert(AlertH2());
			}
			else
			{
				Dismiss();
				ShowAlert(AlertH1());
			}
			break;


			// Alert H1
		case (2021):
			// Closing H1, reached only by forgiving, is what sets STEALTHY_PERK_EARNED.
			EventManager.Instance.SetEventDone(EventManager.DREVENT.STEALTHY_PERK_EARNED);
			Dismiss();
			break;


			// Alert H2
		case (2022):
			Dismiss();
			break;


			// Alert I0
		case (2023):
			// Index 0 reveals the map and index 1 sets SCOUT_PERK_EARNED, and both end in I2. No
			// supplies are charged in either branch. After the perk is set, ShowAlertI switches to
			// I1.
			if (index == 0)
			{
				Dismiss();
				ShowAlert(AlertI2());
				MapManager.Instance.RevealMap();
			}
			else if (index == 1)
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.SCOUT_PERK_EARNED);
				Dismiss();
				ShowAlert(AlertI2());
			}
			else
			{
				Dismiss();
			}
			break;


			// Alert I1
		case (2024):
			// I1 offers only the map. Index 0 reveals it before chaining to I2, and other indices
			// close.
			if (index == 0)
			{
				MapManager.Instance.RevealMap();
				Dismiss();
				ShowAlert(AlertI2());
			}
			else
			{
				Dismiss();
			}
			break;


			// Alert I2
		case (2025):
			Dismiss();
			break;


			// Alert J0
		case (2026):
			if (index == 0)
			{
				// Lodging costs 100 cured meat, 100 fur and 1 torch. On success, one entry is
				// built per perk not yet earned, holding the GS text under "name" and the DREVENT
				// under "skill". AlertJ1 turns these into buttons.
				string result = SupplyManager.Instance.RemoveStock(
				    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.CURED_MEAT, 100 }, { SupplyManager.SUPPLY.FUR, 100 }, { SupplyManager.SUPPLY.TORCH, 1 } }, true);

				if (result != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					List<Dictionary<string, System.Object>> skills = new List<Dictionary<string, object>>();
					if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.EVEASION_PERK_EARNED))
					{
						skills.Add(new Dictionary<string, object> { { "name", GS(LanguageManager.StringKey.ALM_EVASION) }, { "skill", EventManager.DREVENT.EVEASION_PERK_EARNED } });
					}
					if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.PRECISION_PERK_EARNED))
					{
						skills.Add(new Dictionary<string, object> { { "name", GS(LanguageManager.StringKey.ALM_PRECISION) }, { "skill", EventManager.DREVENT.PRECISION_PERK_EARNED } });
					}
					if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED))
					{
						skills.Add(new Dictionary<string, object> { { "name", GS(LanguageManager.StringKey.ALM_STRENGTH) }, { "skill", EventManager.DREVENT.STRENTH_PERK_EARNED } });
					}

					Dismiss();
					ShowAlert(AlertJ1(skills));
				}

			}
			else
			{
				Dismiss();
			}
			break;


			// Alert J1
		case (2027):
			// The tapped button is read before Dismiss clears currentAlert. Its first
			// eventsToBeUnlocked entry is the perk that gets set, and its title is reused in J2's
			// text.
			AlertButton buttonPressed = currentAlert.buttons[index];
			EventManager.DREVENT learnedSkill = buttonPressed.eventsToBeUnlocked[0];
			EventManager.Instance.SetEventDone(learnedSkill);
			Dismiss();
			ShowAlert(AlertJ2(buttonPressed.title));
			break;


			// Alert J2
		case (2028):
			Dismiss();
			break;


			// Alert buy
		case (2029):
			// Dismiss runs first, so the dialog closes for either button. Only index 0 calls the
			// Soomla store's BuyItem, and any exception is logged rather than leaving the tap
			// callback.
			Dismiss();
			if (index == 0)
			{
				try 
				{
					Soomla.Store.StoreInventory.BuyItem("com.galnomex.silentwoodfull");
				}catch (Exception e)
				{
					Debug.Log("SOOMLA/UNITY " + e.Message);
				}
			}
			break;


			// Alert O0
		case (2030):
			// O0 and P0 carry no effects, so both of their buttons simply close.
			Dismiss();
			break;


			// Alert P0
		case (2031):
			Dismiss();
			break;


			// Alert Q0
		case (2032):
			// Providing food costs 20 eggs and 5 milk, and a shortage keeps the dialog open.
			// Refusing also chains to Q1, so both paths end with Q1's corn and advice event.
			if (index == 0)
			{
				string errorMessage = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.EGG, 20 }, { SupplyManager.SUPPLY.MILK, 5 } }, true);
				if (errorMessage != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					Dismiss();
					ShowAlert(AlertQ1());
				}
			}
			else
			{
				Dismiss();
				ShowAlert(AlertQ1());
			}
			break;


			// Alert Q1
		case (2033):
			// Q1 grants 100 corn and sets WISE_FARMER_ADVISE on closing, regardless of which Q0
			// button led here.
			SupplyManager.Instance.AddToStock(
			    new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.CORN, 100 } }, true);
			EventManager.Instance.SetEventDone(EventManager.DREVENT.WISE_FARMER_ADVISE);
			Dismiss();
			break;


			// Alert R0
		case (2034):
			// Any tap on R0 resets the plague timer and sets FIRST_PLAGUE_ATTACK before the index
			// is checked. A paying tap that fails for lack of food also runs these lines, and
			// again on each retry.
			EventManager.Instance.timeElapsedSinceLastPlague = 0;
			EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_PLAGUE_ATTACK);

			if (index == 0)
			{
				// The cost tracks the current total workforce. 7 workers need 14 eggs and 7 milk.
				// With 0 workers the cost is 0 eggs and 1 milk, because of the Max. AlertR0 uses
				// the same formulas for its label when it is built.
				int eggsNeeded = WorkForceManager.Instance.TotalWorkForce() * 2;
				int milkNeeded = Mathf.Max(1, WorkForceManager.Instance.TotalWorkForce());
				string errorMessage = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.EGG, eggsNeeded }, { SupplyManager.SUPPLY.MILK, milkNeeded } }, true);
				if (errorMessage != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					Dismiss();
					ShowAlert(AlertR1());	
				}
			}
			else
			{
				Dismiss();
				// Ignoring calls KillWorkers with 0.2 before showing R2. The dialog is already
				// dismissed by then.
				WorkForceManager.Instance.KillWorkers(0.2f);
				ShowAlert(AlertR2());
			}
			break;


			// Alert R1
		case (2035):
			Dismiss();
			break;


			// Alert R2
		case (2036):
			Dismiss();
			break;


			// Alert R3
		case (2037):
			// R3 is the severe plague, with the same timer reset and event flag as R0. Paying
			// still calls KillWorkers with 0.2, and ignoring calls it with 0.8 instead of R0's
			// 0.2.
			EventManager.Instance.timeElapsedSinceLastPlague = 0;
			EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_PLAGUE_ATTACK);
			if (index == 0)
			{
				int eggsNeeded = 2 * WorkForceManager.Instance.TotalWorkForce();
				int milkNeeded = Mathf.Max(1, WorkForceManager.Instance.TotalWorkForce());
				string errorMessage = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { SupplyManager.SUPPLY.EGG, eggsNeeded }, { SupplyManager.SUPPLY.MILK, milkNeeded } }, true);
				if (errorMessage != null)
				{
					currentAlertView.Feedback(GS(LanguageManager.StringKey.ALM_NOT_ENOUGH_RESOURCE), false);
				}
				else
				{
					Dismiss();
					WorkForceManager.Instance.KillWorkers(0.2f);
					ShowAlert(AlertR4());	
				}
			}
			else
			{
				Dismiss();
				WorkForceManager.Instance.KillWorkers(0.8f);
				ShowAlert(AlertR5());
			}
			break;


			// Alert R4
		case (2038):
			Dismiss();
			break;


			// Alert R5
		case (2039):
			Dismiss();
			break;


			// Alert S0
		case (2040):
			// S0 always leads to S1. DEAD_ALIEN_FOUND is set only when S1 closes, after its
			// Dismiss.
			Dismiss();
			ShowAlert(AlertS1());
			break;


			// Alert S1
		case (2041):
			Dismiss();
			EventManager.Instance.SetEventDone(EventManager.DREVENT.DEAD_ALIEN_FOUND);
			break;


			// Alert T0
		case (2042):
			// T0 always leads to T1, and closing T1 sets ALIEN_EGG_FOUND.
			Dismiss();
			ShowAlert(AlertT1());
			break;


			// Alert T1
		case (2043):
			EventManager.Instance.SetEventDone(EventManager.DREVENT.ALIEN_EGG_FOUND);
			Dismiss();
			break;


		    // By default we have tag 3000 for alerts added by JSON file.
		case (3000):
			// Alerts with tag 3000 carry their effects on each button. A dismissal button closes
			// at once. Any other button first passes removeSupply to RemoveStock, and only on a
			// null result applies addSupply, events, silent notifications and notification text.
			// Whenever the dialog closes, FarmMananger.AlertTapped receives the tag and the
			// button's own buttonTag.
			AlertButton button = currentAlert.buttons[index];

		    if (button.isDismisal)
		    {
				Dismiss();
				FarmMananger.Instance.AlertTapped(tag, button.buttonTag);
			}
		    else
		    {
				Dictionary<SupplyManager.SUPPLY, int> resourcesNeeded = button.removeSupply;
				// Unlike the built-in cases, the message RemoveStock returns is shown as the
				// feedback itself, not the fixed ALM_NOT_ENOUGH_RESOURCE string.
				string errorMessage = SupplyManager.Instance.RemoveStock(resourcesNeeded, false);

				if (errorMessage != null)	// if the resources are no sufficient
				{
					currentAlertView.Feedback(errorMessage, false);
				}
				else    // Resources are sufficient
				{

					if (button.addSupply != null)
						SupplyManager.Instance.AddToStock(button.addSupply, true);


					if (button.eventsToBeUnlocked != null)
						for (int i = 0; i < button.eventsToBeUnlocked.Count; i++)
							EventManager.Instance.SetEventDone(button.eventsToBeUnlocked[i]);

					if (button.silentNotification != null)
						for (int i = 0; i < button.silentNotification.Count; i++)
					{
						// Each entry needs a string under "notification" and a boxed int under
						// "event". Unboxing any other numeric type to int throws
						// InvalidCastException.
						Dictionary<string, object> notification = button.silentNotification[i];
						NotificationManager.Instance.AddSilentForestNotification((string)notification["notification"],
																				 (EventManager.DREVENT)((int)notification["event"]));
					}

					// notification is read without a null check, so buttons must carry a string
					// here. An empty string means no notification is posted.
					if (button.notification.Length > 0)
						NotificationManager.Instance.AddNotification(button.notification, currentAlert.type == ALERT_TYPE.BUILD_ALERT);

					// Dismiss precedes AlertTapped, so the open-alert flag is already clear and
					// currentAlert is null when the farm manager is notified.
					Dismiss();
					FarmMananger.Instance.AlertTapped(tag, button.buttonTag);
				}
			}
			break;

		default:
			// Covers every tag with no case of its own. The flow matches tag 3000 but has no farm
			// callback. It adds the trade-success notification for EVENT_ALERT_TRANSACTION alerts
			// whose tapped button has empty notification text.
			AlertButton buttonTapped = currentAlert.buttons[index];

			if (buttonTapped.isDismisal)
			{
				Dismiss();

			}
			else
			{
				Dictionary<SupplyManager.SUPPLY, int> resourcesNeeded = buttonTapped.removeSupply;
				string errorMessage = SupplyManager.Instance.RemoveStock(resourcesNeeded, false);

				if (errorMessage != null)	// if the resources are no sufficient
				{
					currentAlertView.Feedback(errorMessage, false);
				}
				else    // Resources are sufficient
				{

					if (buttonTapped.addSupply != null)
						SupplyManager.Instance.AddToStock(buttonTapped.addSupply, true);


					if (buttonTapped.eventsToBeUnlocked != null)
						for (int i = 0; i < buttonTapped.eventsToBeUnlocked.Count; i++)
							EventManager.Instance.SetEventDone(buttonTapped.eventsToBeUnlocked[i]);

					if (buttonTapped.silentNotification != null)
						for (int i = 0; i < buttonTapped.silentNotification.Count; i++)
					{
						Dictionary<string, object> notification = buttonTapped.silentNotification[i];
						NotificationManager.Instance.AddSilentForestNotification((string)notification["notification"],
																				 (EventManager.DREVENT)((int)notification["event"]));
					}

					if (buttonTapped.notification.Length > 0)
						NotificationManager.Instance.AddNotification(buttonTapped.notification, currentAlert.type == ALERT_TYPE.BUILD_ALERT);
					else if (currentAlert.type == ALERT_TYPE.EVENT_ALERT_TRANSACTION)
						NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.ALM_TRADE_WAS_SUCCESSFUL), currentAlert.type == ALERT_TYPE.BUILD_ALERT);

					Dismiss();
				}
			}
			break;
		}
	}

	/// <summary>
	/// Ends the current dialog by clearing currentAlert and the open flag, then reports the
	/// dismissal to GameManagerScript. After this, ShowAlert accepts the next alert.
	/// </summary>
	void Dismiss()
	{
		currentAlert = null;
		isAlertCurrentlyShown = false;
		GameManagerScript.Instance.AlertViewDismissed();
	}

	/**
     * Every alert type is declared statically in this very script.
     * The following ones are those functions.
     * Alerts are created here; with its appropriate strings (default localization is applied).
     */

	private Alert AlertA0()
	{
		// The factories below share one shape: a type, a title and subtitle from GS with
		// LanguageManager keys, a tag that must match a case in ReactToAlertDismissal, and buttons
		// added in order. The built-in cases pick actions by tag and index, so reordering buttons
		// changes what each one does.
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SHUFFLING_NOISES);
		string subtitle = GS(LanguageManager.StringKey.ALM_SHADOWS_DANCE);

		// Matched by case 2001. Changing a tag here without changing its case sends taps to the
		// default branch.
		int tag = 2001;

		// Index 0 investigates and chains to A1, and index 1 closes.
		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_INVESTIGATE), false, 0);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_IGNORE_THEM), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertA1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_VAGUE_SHAPES_MOVE);
		string subtitle = GS(LanguageManager.StringKey.ALM_SOUNDS_STOP);

		int tag = 2002;

		// One closing button; case 2002 just dismisses.
		AlertButton exitButton = new AlertButton(GS(LanguageManager.StringKey.ALM_HEAD_BACK), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitButton);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertB0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_THROUGH_THE_WALLS);
		string subtitle = GS(LanguageManager.StringKey.ALM_CANT_TELL_THEY_UPTO);

		int tag = 2003;

		// Index 0 leads to B1 and its wood and fur. Index 1 closes with nothing.
		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_INVESTIGATE), false, 0);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_IGNORE), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertB1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_BUNDLE_OF_STICKS);
		string subtitle = GS(LanguageManager.StringKey.ALM_NIGHT_IS_SILENT);

		// Tapping this button triggers the case 2004 reward before closing.
		int tag = 2004;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_BACK_INSIDE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertC0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_PACK_OF_SNARLING_BEAST);
		string subtitle = "";

		// Built only when gatherers existed, after ShowAlertC has already removed the casualties.
		int tag = 2005;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_CONTINUE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertC1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_FIGHT_IS_SHORT);
		string subtitle = GS(LanguageManager.StringKey.ALM_RETREAT_TO_MOURN);

		// Closing this alert pays the case 2006 reward of meat, fur and teeth.
		int tag = 2006;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertD0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SCRATCHING_NOISES);
		string subtitle = GS(LanguageManager.StringKey.ALM_SOMETHING_IN_THERE);

		// Both buttons cost wood in case 2007, since the removal runs before the index check.
		int tag = 2007;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_INVESTIGATE), false, 0);
		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_IGNORE), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertD1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_WOOD_IS_MISSING);
		string subtitle = GS(LanguageManager.StringKey.ALM_GROUND_LITTERED_TEETH);

		// D1 and D2 share a title and differ in subtitle and in the supply they pay, teeth here
		// and scales in D2.
		int tag = 2008;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertD2()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_WOOD_IS_MISSING);
		string subtitle = GS(LanguageManager.StringKey.ALM_GROUND_LITTERED_SCALES);

		int tag = 2009;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertE0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_NOMAD_SHUFFLES);
		string subtitle = GS(LanguageManager.StringKey.ALM_WONT_SAY_FROM_WHERE);

		int tag = 2010;

		// Button order must match the index branches of case 2010: scales, teeth and bait, then
		// turn-away at index 3.
		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_TEN_SCALES), false, 0);
		AlertButton buy2 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_TEN_TEETH), false, 1);
		AlertButton buy3 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_HUNDRED_BAIT), false, 2);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_TURN_AWAY), true, 3);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(buy2);
		buttons.Add(buy3);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertE1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_NOMAD_SHUFFLES);
		string subtitle = GS(LanguageManager.StringKey.ALM_WONT_SAY_FROM_WHERE);

		int tag = 2011;

		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_TEN_SCALES), false, 0);
		AlertButton buy2 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_TEN_TEETH), false, 1);
		// Index 2 here is the compass, which case 2011 charges through RemoveStock instead of
		// ExchangeStock.
		AlertButton buy3 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_COMPASS), false, 2);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_TURN_AWAY), true, 3);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(buy2);
		buttons.Add(buy3);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertE2()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_EXCHANGED_GOODS);
		string subtitle = GS(LanguageManager.StringKey.ALM_WALK_AWAY_NO_WORD);

		// Shared ending for all successful trader purchases, compass included.
		int tag = 2012;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertF0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_BEGGER_ARRIVES);
		string subtitle = GS(LanguageManager.StringKey.ALM_ASK_SPARE_FUR);

		int tag = 2013;

		// The small and modest donations are indices 0 and 1, costing 50 and 100 fur in case 2013.
		// Deny is index 2.
		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_SMALL_DONATION), false, 0);
		AlertButton buy2 = new AlertButton(GS(LanguageManager.StringKey.ALM_MODEST_DONATION), false, 1);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_DENY), true, 2);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(buy2);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertF1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_BEGGER_THANKS);
		string subtitle = GS(LanguageManager.StringKey.ALM_LEAVES_PILE_OF_TEETH);

		// Reached only after a donation succeeded, and its button just closes.
		int tag = 2014;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_SAY_GOODBYE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertG0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_WANDERER_WITH_EMPTY_WOOD_CART);
		string subtitle = GS(LanguageManager.StringKey.ALM_BUILDER_NOT_SURE);

		// The gamble alerts use five-digit tags in the 2015x range. Otherwise they are dispatched
		// like the rest.
		int tag = 2015;

		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_SMALL_GAMBLE_WOOD), false, 0);
		AlertButton buy2 = new AlertButton(GS(LanguageManager.StringKey.ALM_BIG_GAMBLE_WOOD), false, 1);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_TURN_HIM_AWAY), true, 2);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(buy2);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertG1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_WANDERER_RETURN);
		string subtitle = GS(LanguageManager.StringKey.ALM_CART_PILED_WOOD);

		// Shown only after the 300 or 1500 wood winnings were already added.
		int tag = 20150;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_THANK_WANDERER), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertM0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_WANDERER_WITH_EMPTY_FUR_CART);
		string subtitle = GS(LanguageManager.StringKey.ALM_BUILDER_NOT_SURE);

		// Same button layout as G0, with fur stakes. It is handled by case 20152.
		int tag = 20152;

		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_SMALL_GAMBLE_FUR), false, 0);
		AlertButton buy2 = new AlertButton(GS(LanguageManager.StringKey.ALM_BIG_GAMBLE_FUR), false, 1);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_TURN_HIM_AWAY), true, 2);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(buy2);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertM1()
	{

		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_WANDERER_RETURN);
		string subtitle = GS(LanguageManager.StringKey.ALM_CART_PILED_FUR);

		int tag = 20153;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_THANK_WANDERER), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertGM()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_WAITING_PATIENCE);
		string subtitle = GS(LanguageManager.StringKey.ALM_WANDERER_NEVER_RETURN);

		// The shared loss outcome for both the wood and fur gambles. The stake was already
		// removed.
		int tag = 20154;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE_EMPTY_HANDED), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertK0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_TRAPS_TORN);
		string subtitle = GS(LanguageManager.StringKey.ALM_LARGE_PRINTS_LEAD);

		int tag = 2016;

		// Index 0 tracks the beast into K1, and index 1 ignores it.
		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_TRACK_THEM), false, 0);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_IGNORE_THEM), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertK1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_BEAST_MATTED_BLOOD);
		string subtitle = GS(LanguageManager.StringKey.ALM_LITTLE_RESISTANCE);

		int tag = 2017;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertL0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_GUNSHOT_RINGS);
		string subtitle = GS(LanguageManager.StringKey.ALM_WELL_ARMED_MEN);

		int tag = 2018;

		// Single button leading to L1. The hunter losses were applied in ShowAlertL before this
		// alert was built.
		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_CONTINUE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertL1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_AFTER_SKIRMISH);
		string subtitle = "";

		int tag = 2019;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertH0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_HAUL_FILTHY_MAN);
		// Two line breaks are prepended to the GS text of the subtitle.
		string subtitle = "\n\n" + GS(LanguageManager.StringKey.ALM_SHOULD_BEHEAD);

		int tag = 2020;

		// Index 0, kill, leads to H2, and index 1, forgive, leads to H1 and the stealth perk.
		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_KILL_HIM), false, 0);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_FORGIVE_HIM), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertH1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_MAN_IS_GRATE_FUL);
		string subtitle = GS(LanguageManager.StringKey.ALM_SHARES_SNEAKING);

		int tag = 2021;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertH2()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SEPERATED_HEAD);
		string subtitle = GS(LanguageManager.StringKey.ALM_BUSHES_SHAKE);

		int tag = 2022;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertI0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SCOUT_SAYS);
		string subtitle = GS(LanguageManager.StringKey.ALM_WILLING_TALK);

		int tag = 2023;

		// Three buttons: map at index 0, learn skill at 1 and decline at 2, matching the branches
		// of case 2023.
		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_MAP), false, 0);
		AlertButton buy2 = new AlertButton(GS(LanguageManager.StringKey.ALM_LEARN_SKILL), false, 1);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_NO_THANKS), true, 2);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(buy2);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertI1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SCOUT_SAYS);
		string subtitle = GS(LanguageManager.StringKey.ALM_WILLING_TALK);

		int tag = 2024;

		// Without the skill option the decline button moves to index 1, which case 2024 treats as
		// closing.
		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_BUY_MAP), false, 0);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_NO_THANKS), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertI2()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_BUSINESS_IS_DONE);
		string subtitle = GS(LanguageManager.StringKey.ALM_SHE_WALKS_AWAY);

		int tag = 2025;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertJ0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_OLD_WISE_WANDERER);
		string subtitle = GS(LanguageManager.StringKey.ALM_ASKS_FOR_LODGING);

		int tag = 2026;

		// Index 0 pays the lodging cost in case 2026 and opens the perk choice. Index 1 declines.
		AlertButton buy1 = new AlertButton(GS(LanguageManager.StringKey.ALM_LODGING_SUPLIES_YES), false, 0);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LODGING_SUPLIES_NO), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy1);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	/// <summary>
	/// Builds one button per remaining perk, with index i matching list position so case 2027 finds
	/// it. That case reads the perk back from eventsToBeUnlocked[0], so the fourth constructor
	/// argument must place it there. An empty skills list yields an alert with no buttons.
	/// </summary>
	private Alert AlertJ1(List<Dictionary<string, System.Object>> skills)
	{
		List<AlertButton> buttons = new List<AlertButton>();
		for (int i = 0; i < skills.Count; i++)
		{
			// The casts assume the dictionaries built in case 2026: a string under "name" and a
			// boxed DREVENT under "skill".
			buttons.Add(new AlertButton((string)skills[i]["name"], false, i, (EventManager.DREVENT)skills[i]["skill"]));
		}

		Alert alert = new Alert(ALERT_TYPE.EVENT_ALERT_PAST, GS(LanguageManager.StringKey.ALM_WANDERER_OFFERS_WISDOM), "", 2027, buttons);
		return alert;
	}

	private Alert AlertJ2(string skill)
	{
		// The learned skill's button title is appended on a new line under the fixed GS text.
		string title = GS(LanguageManager.StringKey.ALM_MASTER_TEACH) + "\n" + skill;
		string subtitle = "";

		int tag = 2028;

		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_LEAVE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);

		Alert alert = new Alert(ALERT_TYPE.EVENT_ALERT_PAST, title, subtitle, tag, buttons);

		return alert;
	}


	/// <summary>
	/// Both buttons are built the same way. Case 2029 dismisses for either, and starts a store
	/// purchase only for index 0.
	/// </summary>
	private Alert AlertN0()
	{
		string title = GS(LanguageManager.StringKey.IAB_TITLE);
		string subtitle = GS(LanguageManager.StringKey.IAB_SUBTITLE);

		int tag = 2029;

		AlertButton buyAlert = new AlertButton(GS(LanguageManager.StringKey.IAB_UNLOCK), true, 0);
		AlertButton cancelAlert = new AlertButton(GS(LanguageManager.StringKey.IAB_CANCEL), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buyAlert);
		buttons.Add(cancelAlert);

		Alert alert = new Alert(ALERT_TYPE.EVENT_ALERT_PAST, title, subtitle, tag, buttons);

		return alert;
	}


	/// <summary>
	/// The title, subtitle and labels are literal strings rather than GS lookups. Case 2030 only
	/// dismisses.
	/// </summary>
	private Alert AlertO0()
	{
		string title = "village is under attack by undeads.";
		string subtitle = "could use a propelled flyer to chase them away.";

		int tag = 2030;


		AlertButton buyAlert = new AlertButton("help", true, 0);
		AlertButton cancelAlert = new AlertButton("ignore", true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buyAlert);
		buttons.Add(cancelAlert);

		Alert alert = new Alert(ALERT_TYPE.EVENT_ALERT_PAST, title, subtitle, tag, buttons);

		return alert;
	}

	/// <summary>
	/// Same pattern as AlertO0: literal strings and two buttons. Case 2031 closes it for either
	/// button.
	/// </summary>
	private Alert AlertP0()
	{
		string title = "there is a possibility.";
		string subtitle = "the room could be improved, with feedbacks.";

		int tag = 2031;


		AlertButton buyAlert = new AlertButton("review the room", true, 0);
		AlertButton cancelAlert = new AlertButton("ignore", true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buyAlert);
		buttons.Add(cancelAlert);

		Alert alert = new Alert(ALERT_TYPE.EVENT_ALERT_PAST, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertQ0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_MAN_HOBBLES_COUGHING);
		string subtitle = GS(LanguageManager.StringKey.ALM_GOOD_FOOD_KEEP_SAFE);

		int tag = 2032;

		// Both buttons lead to Q1 in case 2032, and only index 0 costs eggs and milk.
		AlertButton inAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_PROVIDE_FOOD), true, 0);
		AlertButton outAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_SAY_YOU_DONT_HAVE), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(inAlert);
		buttons.Add(outAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertQ1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_HE_SAID_HE_FARMS);
		string subtitle = GS(LanguageManager.StringKey.ALM_LEAVES_CORN);

		int tag = 2033;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_BACK_INSIDE), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertR0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SICKNESS_SPREADS);


		int tag = 2034;
		// The label embeds the cost using the same formulas case 2034 charges, but evaluated when
		// this alert is built. A workforce change while the dialog is open makes the label differ
		// from the charge.
		string actionString = GS(LanguageManager.StringKey.ALM_PROVIDE) + "\n(" + WorkForceManager.Instance.TotalWorkForce() * 2 + " " + GS(LanguageManager.StringKey.ALM_EGGS) + "‚ "
			                  + Mathf.Max(1, WorkForceManager.Instance.TotalWorkForce()) + " " + GS(LanguageManager.StringKey.ALM_MILK_PACKS) + ")";
		AlertButton buy = new AlertButton(actionString, false, 0);
		// Index 1 lets the sickness run, and case 2034 then calls KillWorkers with 0.2.
		AlertButton letThemDie = new AlertButton(GS(LanguageManager.StringKey.ALM_IGNORE), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy);
		buttons.Add(letThemDie);

		string subtitle = GS(LanguageManager.StringKey.ALM_GOOD_FOOD_FOR_VILLAGERS);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertR1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SICKNESS_IS_CURED);
		string subtitle = GS(LanguageManager.StringKey.ALM_MUST_BE_THE_EGGS);

		// Shown only after eggs and milk were paid in case 2034.
		int tag = 2035;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertR2()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_SICKNESS_SPREADED);


		// Shown after the 0.2 KillWorkers call in case 2034.
		int tag = 2036;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		string subtitle = GS(LanguageManager.StringKey.ALM_DAYS_SPENT_IN_BURIAL);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertR3()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_TERRIBLE_PLAGUE_SPREADS);

		int tag = 2037;

		// Built with the same cost formulas as AlertR0, while case 2037 applies harsher worker
		// losses than R0.
		string actionString = GS(LanguageManager.StringKey.ALM_PROVIDE) + "\n(" + WorkForceManager.Instance.TotalWorkForce() * 2 + " " + GS(LanguageManager.StringKey.ALM_EGGS) + "‚ "
			                  + Mathf.Max(1, WorkForceManager.Instance.TotalWorkForce()) + " " + GS(LanguageManager.StringKey.ALM_MILK_PACKS) + ")";

		AlertButton buy = new AlertButton(actionString, false, 0);
		AlertButton letThemDie = new AlertButton(GS(LanguageManager.StringKey.ALM_IGNORE), true, 1);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(buy);
		buttons.Add(letThemDie);

		string subtitle = GS(LanguageManager.StringKey.ALM_GOOD_FOOD_FOR_VILLAGERS);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertR4()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_PLAGUE_STOPPED);

		// Follows a paid cure in case 2037, which still called KillWorkers with 0.2.
		int tag = 2038;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		string subtitle = GS(LanguageManager.StringKey.ALM_ONLY_FEW_DIE);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertR5()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_PLAGUE_RIPS);


		// Follows the 0.8 KillWorkers call in case 2037 when the player ignored the plague.
		int tag = 2039;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		string subtitle = GS(LanguageManager.StringKey.ALM_NIGHT_WITH_SCREAMS);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertS0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_VILLAGER_FIND_ALIEN);

		// Its one button leads to S1. DEAD_ALIEN_FOUND is set only when S1 closes.
		int tag = 2040;

		AlertButton checkButton = new AlertButton(GS(LanguageManager.StringKey.ALM_CHECK_IT), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(checkButton);

		string subtitle = GS(LanguageManager.StringKey.ALM_UNFAMILAR_SIGHTS);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertS1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_IT_WAS_SEARCHING);

		// Closing this alert sets DEAD_ALIEN_FOUND in case 2041.
		int tag = 2041;

		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_GO_HOME), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		string subtitle = GS(LanguageManager.StringKey.ALM_SHOULD_BURY_DEEPER);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertT0()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_VILLAGER_FIND_EGGS);

		// Its one button leads to T1, and the event is recorded only there.
		int tag = 2042;

		AlertButton checkButton = new AlertButton(GS(LanguageManager.StringKey.ALM_CHECK_THEM), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(checkButton);

		string subtitle = GS(LanguageManager.StringKey.ALM_RECENTLY_LAID);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}

	private Alert AlertT1()
	{
		ALERT_TYPE type = ALERT_TYPE.EVENT_ALERT_PAST;
		string title = GS(LanguageManager.StringKey.ALM_EGGS_NOT_FERTILIZED);

		int tag = 2043;

		// Tapping this button sets ALIEN_EGG_FOUND in case 2043.
		AlertButton exitAlert = new AlertButton(GS(LanguageManager.StringKey.ALM_DESTROY_EGGS), true, 0);

		List<AlertButton> buttons = new List<AlertButton>();
		buttons.Add(exitAlert);

		string subtitle = GS(LanguageManager.StringKey.ALM_VILLAGERS_DOUBT_THE_CREATURE);

		Alert alert = new Alert(type, title, subtitle, tag, buttons);

		return alert;
	}
}
