/*
 * Intro screen: fades in three captions, then fades in a start button and plays thunder and howl
 * sounds. Tapping the button, or finding the game-started event already done, goes to the main
 * view. PlaceStartButton computes the shared layout fields itself and sizes the single button.
 * Update drives both the caption fade and the button fade, the coroutine sets the timing by
 * resetting the counters, and OnGUI draws the caption.
 */
using System.Collections;
using UnityEngine;

public class StartGameViewScript : BaseViewScript
{
	private ButtonScript gameStartButton;
	
	private Rect notificationRect = new Rect();
	
	private const float MAX_UP_COUNT = 1.3f;
	private const float MAX_KEEP_COUNT = 3.5f;
	private const float MAX_DOWN_COUNT = 1.3f;
	
	private float upCounter;
	private float keepCounter;
	private float downCounter;
	private float alpha;
	private Color originalColor;
	
	private Color originalButtonColor;
	private Color originalButtonTextColor;
	private Color currentButtonColor;
	private Color currentButtonTextColor;
	private float buttonColorElapsedTime;
	private bool startShowingButton;
	private string not = string.Empty;
	
	public override void Start ()
	{	
		base.Start ();
		
		PlaceStartButton();
		
		float x = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - deviceWidthInPixels / 2.0f;
		float y = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + deviceHeightInPixels / 2.0f;
		
		// The caption rect covers the upper half of the view.
		notificationRect = new Rect(x, Screen.height - y, deviceWidthInPixels, deviceHeightInPixels / 2.0f);
		
		currentButtonColor = new Color(0.12156863f, 0.14117648f, 0.2784314f);
		// Overwrites the color above; alpha 0 keeps the button hidden until the fade.
		currentButtonColor = Color.grey;
		currentButtonColor.a = 0.0f;
		// The text color stays at its default black, and only its alpha is animated.
		currentButtonTextColor.a = 0.0f;
		gameStartButton.isVisible = false;
		
		originalColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		style.alignment = TextAnchor.MiddleCenter;
		
		StartCoroutine( SetConversation() );
		SoundManagerScript.Instance.PlayIntroSound();
	}
	
	private void Update ()
	{	
		if(EventManager.Instance != null)
		{
			// Checked every frame, so an already-started game skips the intro.
			if(EventManager.Instance.IsEventDone(EventManager.DREVENT.GAME_STARTED))
			{
				GameManagerScript.Instance.LoadMainView(this.gameObject);
			}
		}
		
		if(startShowingButton)
		{
			gameStartButton.isVisible = true;			
			float currentAlpha = currentButtonColor.a;
			if(currentAlpha < 1.0f)
			{
				buttonColorElapsedTime += Time.deltaTime;
				// The button fades in over 2 seconds; for example, after 1s its alpha is 0.5.
				currentAlpha = Mathf.Min(1.0f, buttonColorElapsedTime/2.0f);
			}

			currentButtonColor.a = currentAlpha;
			currentButtonTextColor.a = currentAlpha;
			
			gameStartButton.forcedColor = currentButtonColor;
			gameStartButton.forcedFontColor = currentButtonTextColor;
		}
		
		// Caption fade: 1.3s up, 3.5s hold, 1.3s down = 6.1s, which fits inside the 7-second gaps
		// between captions.
		if(upCounter < MAX_UP_COUNT)
		{
			upCounter += Time.deltaTime;
			alpha = Mathf.Min(1.0f, upCounter/MAX_UP_COUNT);
		}
		else if(keepCounter < MAX_KEEP_COUNT)
		{
			keepCounter += Time.deltaTime;
			alpha = 1.0f;
		}
		else if(downCounter < MAX_DOWN_COUNT)
		{
			downCounter += Time.deltaTime;
			alpha = Mathf.Max(0.0f, (MAX_DOWN_COUNT - downCounter)/MAX_DOWN_COUNT);
		}
	}
		
	private IEnumerator SetConversation()
	{
		// Schedule: 6s, then three captions 7s apart, the button after another 7s, thunder 3s
		// later and the howl 3s after that.
		yield return new WaitForSeconds(6.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SP_INSECT_SCREECH);
		yield return new WaitForSeconds(7.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SP_MIDDLE_OF_WOOD);
		yield return new WaitForSeconds(7.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SP_THERE_SITS);

		yield return new WaitForSeconds(7.0f);
		
		startShowingButton = true;
		
		yield return new WaitForSeconds(3.0f);
		SoundManagerScript.Instance.MakeThunderSound();

		yield return new WaitForSeconds(3.0f);
		SoundManagerScript.Instance.MakeHowlSound();
	}
	
	private void PlaceStartButton()
	{
		Camera cam = Camera.main;  
		// Writes the shared layout fields here instead of relying on the base values.
		deviceHeight = 2f * cam.orthographicSize;  
        deviceWidth = deviceHeight * cam.aspect;
		deviceWidthInPixels = cam.pixelWidth;
		deviceHeightInPixels = cam.pixelHeight;
		
		topLeft = new Vector3(Camera.main.transform.position.x - deviceWidth/2.0f, 
							  Camera.main.transform.position.y + deviceHeight/2.0f, 
							  0);
		padding = paddingPercentage * deviceWidth;
		
		Transform buttonT = Instantiate(buttonBGPrefab) as Transform;
		Vector3 extents = Camera.main.WorldToScreenPoint(buttonT.renderer.bounds.max) - Camera.main.WorldToScreenPoint(buttonT.renderer.bounds.min);
		
		paddingInPixels = paddingPercentage * cam.pixelWidth;
		// Two columns with three paddings across; the top half of the screen is split into four
		// rows with five paddings. For example, a 720-pixel width with 36-pixel padding gives (720
		// − 108) / 2 = 306 pixels per button.
		buttonWidthInPixels = (cam.pixelWidth - 3 * paddingInPixels) / 2.0f;
		buttonHeightInPixels = ((cam.pixelHeight/2.0f) - 5 * paddingInPixels) / 4.0f;
		
		// Scale factor = target pixel size ÷ the sprite's current pixel extent.
		scaleButton.x = buttonWidthInPixels / extents.x;
		scaleButton.y = buttonHeightInPixels / extents.y;
		Vector3 scale = buttonT.localScale;
		scale.x = scaleButton.x;
		scale.y = scaleButton.y;
		buttonT.localScale = scale;
		
		// The button's world size after scaling, used by other layout code.
		buttonSize = buttonT.renderer.bounds.max - buttonT.renderer.bounds.min;
		buttonT.parent = this.gameObject.transform;
		
		// The button is centered on the camera.
		buttonT.transform.position = new Vector3(Camera.main.transform.position.x, 
												 Camera.main.transform.position.y, 
												 0);
		
		gameStartButton = AddButtonScript(buttonT, GS(LanguageManager.StringKey.SP_A_DARK_ROOM), 1);
	}
	
	private void OnGUI()
	{
		Color c = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
		style.normal.textColor = c;
		
		style.fontSize = (int)((0.05 * Screen.width) * LanguageManager.Instance.fontSizeMultiplier);
		style.alignment = TextAnchor.MiddleCenter;
		GUI.Label(notificationRect, not, style);
	}
	
	public override void ReactToButtonTap(int num)
	{
		// Records the event first, so later visits skip the intro.
		EventManager.Instance.SetGameStarted();
		GameManagerScript.Instance.LoadMainView(this.gameObject);
	}
}
