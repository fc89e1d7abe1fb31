/*
 * A settings menu built on BuilderViewScript. initialiseButtons registers tap numbers 2 to 5, and
 * ReactToButtonTap routes them to sound, leaderboard, restart and quit, while tap 1 returns to the
 * builder view. Update relabels the sound button every frame from AudioListener.volume, so the
 * label always follows the real state. A restart first opens an alert, and the player's reply
 * comes back through ReactToAlertDismissal.
 */
using UnityEngine;
using System.Collections.Generic;

public class SettingsViewScript : BuilderViewScript
{
	private ButtonScript soundButton;

	public override void initialiseButtons()
	{
		// Kept in a field so Update can relabel it every frame.
		soundButton = AddButton(GS(LanguageManager.StringKey.SEP_SOUND_OFF), 2);
		AddButton(GS(LanguageManager.StringKey.SEP_LEADERBOARD), 3);
		AddButton(GS(LanguageManager.StringKey.SEP_RESTART_GAME), 4);
		AddButton(GS(LanguageManager.StringKey.SEP_EXIT_GAME), 5);
	}

	void Update()
	{
		soundButton.text = GS(AudioListener.volume == 0f ? LanguageManager.StringKey.SEP_SOUND_ON : LanguageManager.StringKey.SEP_SOUND_OFF);
	}

	public override void ReactToButtonTap(int num)
	{
		switch (num)
		{
		case 1:
			GameManagerScript.Instance.LoadBuilderView(gameObject);
			break;
		case 2:
			// A non-zero volume means sound is on, so this tap turns it off. At volume 1,
			// isSoundOff is true, 1 is saved and the volume goes to 0; at volume 0, 0 is saved and
			// the volume goes back to 1.
			bool isSoundOff = AudioListener.volume != 0f;
			PlayerPrefs.SetInt("isSoundOff", isSoundOff ? 1 : 0);
			AudioListener.volume = isSoundOff ? 0f : 1f;
			break;
		case 3:
			if (Social.localUser.authenticated)
			{
				ShowLeaderboard(true);
			}
			else
			{
				GooglePlayGames.PlayGamesPlatform.Activate();
				// Authenticate passes its outcome to ShowLeaderboard, so a failed sign-in shows
				// nothing.
				Social.localUser.Authenticate(ShowLeaderboard);
			}
			break;
		case 4:
			AlertViewScript alert = GameManagerScript.Instance.ShowAlertView();
			alert.title = GS(LanguageManager.StringKey.SEP_SURE_RESTART);
			alert.subtitle = GS(LanguageManager.StringKey.SEP_VILAGE_FROM_SCRATCH);
			alert.buttonLabels = new List<string> { GS(LanguageManager.StringKey.SEP_RESTART_CONFIRM), GS(LanguageManager.StringKey.SEP_CANCEL_RESTART) };
			alert.tagLocal = 1;
			alert.touchUpDelegate = new AlertViewScript.AlertClickDelegate(ReactToAlertDismissal);
			break;
		case 5:
			Application.Quit();
			break;
		default:
			break;
		}
	}

	private void ShowLeaderboard(bool success)
	{
		if (success)
		{
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(WorkForceManager.Instance.TotalHutCount() == 0 ? "LEADERBOARD_ID_NO_HUTS" : "LEADERBOARD_ID_ARSONIST");
		}
	}

	// The restart of GameOverScript: every manager forgets its data and the level loads anew.
	void ReactToAlertDismissal(int tag, int index)
	{
		// Index 0 is the first entry of buttonLabels, the confirm label; any other reply only
		// dismisses the alert.
		if (index == 0)
		{
			EventManager.Instance.DeleteData();
			FireManager.Instance.DeleteData();
			FarmMananger.Instance.DeleteData();
			NotificationManager.Instance.DeleteData();
			SupplyManager.Instance.DeleteData();
			WorkForceManager.Instance.DeleteData();
			SilentForestManager.Instance.DeleteData();
			DustyPathManager.Instance.DeleteData();
			MapManager.Instance.DeleteData();
			StarShipManager.Instance.DeleteData();
			Application.LoadLevel(Application.loadedLevel);
			PlayerPrefs.SetFloat("totaltime", 0);
		}
		else
		{
			GameManagerScript.Instance.AlertViewDismissed();
		}
	}
}
