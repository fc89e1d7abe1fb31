/*
 * Runs the game-over screen. Start builds a localized completion message from the play time and
 * whether any huts remain, then a coroutine reveals four buttons one second apart. OnGUI draws the
 * message each frame. Button taps come back through ReactToButtonTap by number: report the score
 * to a Google Play Games leaderboard (signing in first if needed), restart the game after a
 * confirmation alert, or open one of two store pages. A confirmed restart clears every listed
 * manager's data and reloads the current level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverScript : BaseViewScript {
	

	Rect notificationRect;
	string completionMessage;

	/// <summary>
	/// Whole minutes played, sent to the leaderboard. Start replaces this initial value.
	/// </summary>
	int score = 10000;
	/// <summary>
	/// Set in Start: a village with zero huts reports to its own board.
	/// </summary>
	string leaderBoardId = string.Empty;

	// Use this for initialization
	public override void Start () {
		base.Start ();

		//Create Style
		style.fontSize = (int)(0.08*Screen.width*LanguageManager.Instance.fontSizeMultiplier);
		style.normal.textColor = Color.white;
		style.alignment = TextAnchor.MiddleCenter;

		float dW = deviceWidthInPixels;
		float dH = deviceHeightInPixels;
		// The camera's screen position plus half the device height gives the top edge of the
		// device area, with y counted upward.
		float cTop = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y+dH/2;
		float cLeft = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x-dW/2;

		// GUI coordinates run downward, so Screen.height minus cTop flips the edge. The label sits
		// 1.5 paddings plus one button height below it.
		notificationRect = new Rect (cLeft+paddingInPixels, Screen.height-cTop+1.5f*paddingInPixels+buttonHeightInPixels, deviceWidthInPixels-2*paddingInPixels,  buttonHeightInPixels);

		// The cast truncates, so a totalTime of 754 gives 12.
		score = (int)(GameManagerScript.Instance.totalTime/60);

		completionMessage = GS(LanguageManager.StringKey.GOP_COMPLETION_TIME)+  "\n"+(int)(GameManagerScript.Instance.totalTime/60)+   " "+ GS(LanguageManager.StringKey.GOP_MINUTES);

		// The same hut check later picks leaderBoardId, so message and board always match.
		if(WorkForceManager.Instance.TotalHutCount ()==0)
		{
			completionMessage += "\n"+ GS(LanguageManager.StringKey.GOP_NO_HUTS_MODE);
		}
		else
		{
			completionMessage += "\n\n"+ GS(LanguageManager.StringKey.GOP_NOW_TRY_AGAIN);
		}

		StartCoroutine (SetButtonsUp ());

		if(WorkForceManager.Instance.TotalHutCount ()==0)
		{
			leaderBoardId = "LEADERBOARD_ID_NO_HUTS";
		}
		else
		{
			leaderBoardId = "LEADERBOARD_ID_ARSONIST";
		}
	}


	IEnumerator SetButtonsUp()
	{
		// Buttons appear at 4, 5, 6 and 7 seconds after Start.
		yield return new WaitForSeconds(4);
		PlaceLeaderBoardButton ();
		yield return new WaitForSeconds(1);
		PlaceRestartButton();
		yield return new WaitForSeconds(1);
		PlaceRateButton();
		yield return new WaitForSeconds(1);
		PlaceFreeGameButton();
	}

	// Update is called once per frame
	void Update () {

	}

	void ShowAlert()
	{
		AlertViewScript alert = GameManagerScript.Instance.ShowAlertView ();
		if(alert!=null)
		{
			alert.title = GS(LanguageManager.StringKey.GOP_SURE_ABOUT_RESTART);
			alert.subtitle = GS(LanguageManager.StringKey.GOP_VILLAGE_FROM_SCRATCH);
			List<string> labels = new List<string>{GS(LanguageManager.StringKey.GOP_RESTART), GS(LanguageManager.StringKey.GOP_CANCEL)};
			alert.buttonLabels = labels;
			// This tag comes back to ReactToAlertDismissal, which ignores it.
			alert.tagLocal = 1;
			alert.touchUpDelegate = new AlertViewScript.AlertClickDelegate (ReactToAlertDismissal);
		}
	}

	/// <summary>
	/// Index 0 is the first label, Restart. Any other index just closes the alert.
	/// </summary>
	void ReactToAlertDismissal(int tag,int index)
	{

		if(index==0)
		{//restart the game here.

			// Each manager clears its own saved data before the scene reloads, so the reload
			// starts from scratch.
			EventManager.Instance.DeleteData ();
			FireManager.Instance.DeleteData ();
			FarmMananger.Instance.DeleteData ();
			NotificationManager.Instance.DeleteData ();
			SupplyManager.Instance.DeleteData ();
			WorkForceManager.Instance.DeleteData ();
			SilentForestManager.Instance.DeleteData ();
			DustyPathManager.Instance.DeleteData ();

			MapManager.Instance.DeleteData ();
			StarShipManager.Instance.DeleteData ();

			Application.LoadLevel(Application.loadedLevel);

			PlayerPrefs.SetFloat ("totaltime", 0);




		}
		else
		{
			GameManagerScript.Instance.AlertViewDismissed ();
		}
	}

	void PlaceLeaderBoardButton()
	{
		Transform leaderBoardButton = PlaceButton ();
		AddButtonScript (leaderBoardButton, GS(LanguageManager.StringKey.GOP_LEADERBOARD),1);
		// Buttons stack downward from the vertical center: this one sits half a button above it,
		// and each later one is a padding plus a button height lower.
		leaderBoardButton.transform.position = topLeft + new Vector3 (deviceWidth/2 , -deviceHeight/2 +0.5f*buttonSize.y, 0);
	}

	void PlaceRestartButton()
	{
		Transform restartButton = PlaceButton ();
		AddButtonScript (restartButton, GS(LanguageManager.StringKey.GOP_RESTART),2);
		restartButton.transform.position = topLeft + new Vector3 (deviceWidth/2 , -deviceHeight/2 - padding-0.5f*buttonSize.y, 0);
	}

	void PlaceRateButton()
	{
		Transform rateButton = PlaceButton ();
		AddButtonScript (rateButton, GS(LanguageManager.StringKey.GOP_THANK_YOU),3);
		rateButton.transform.position = topLeft + new Vector3 (deviceWidth/2 , -deviceHeight/2 -2*padding  -1.5f*buttonSize.y, 0);
	}

	void PlaceFreeGameButton()
	{
		Transform freeGameButton = PlaceButton ();
		AddButtonScript (freeGameButton, GS(LanguageManager.StringKey.GOP_FREE_GAME),4);
		freeGameButton.transform.position = topLeft + new Vector3 (deviceWidth/2 , -deviceHeight/2 -3*padding  -2.5f*buttonSize.y, 0);
	}

	void OnGUI()
	{
		GUI.Label (notificationRect, completionMessage, style);
	}

	/// <summary>
	/// num is the number each Place method passed to AddButtonScript.
	/// </summary>
	override public void ReactToButtonTap(int num)
	{
		switch(num)
		{
		case 1:

			
			print ("Leader baord");

			if (Social.localUser.authenticated)
			{
				// The callback shows the board whether or not the report succeeded.
				Social.ReportScore(this.score, leaderBoardId, (bool reportSuccess) =>
				                   {
				
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderBoardId);
				});
			}
			else
			{
				// When sign-in succeeds, ProcessAuthentication re-enters case 1, so the score is
				// reported then.
				initialiseGooglePlayGames();
			}

			break;

		case 2:
			print ("Reset");
			ShowAlert();
			break;

		case 3:
			print ("Thank you.");
			Application.OpenURL("market://details?id=com.galnomex.silentwoodmulti");
			break;

		case 4:
			print ("Free Game.");
			Application.OpenURL("market://details?id=com.galnomex.creepyleg");
			break;
			
		default:
			print("Unknow button Tapped in Thanks View"+ num);
			break;
	
		}
	}


	private void initialiseGooglePlayGames()
	{
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate();
		// Runs ProcessAuthentication with the sign-in result. A failure does nothing, so the
		// player can tap again.
		Social.localUser.Authenticate (ProcessAuthentication);
	}

	private void ProcessAuthentication (bool success)
	{
		if (success)
		{
			ReactToButtonTap(1);	// signed in: report the score, then show the board
		}
	}
}
