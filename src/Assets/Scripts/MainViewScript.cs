/*
 * Runs the main screen. It lays out a centred progress button for the fire and a two-column grid
 * of six navigation buttons. Each navigation button fades in once its unlocking event is done,
 * every label is rebuilt from game state each frame, and the notification list is drawn with a
 * typing effect on its first line. Start must run the layout steps in order, because
 * PlaceFireProgressButton fills the shared BaseViewScript sizes that every other placement reads.
 * Taps come back through ReactToButtonTap by the id given at creation, and NotificationManager
 * holds this view between Start and OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MainViewScript : BaseViewScript {

	/// <summary>
	/// Created by PlaceFireProgressButton with tap id 3. The six ButtonScript fields below are
	/// created by the Place*Button methods with ids 1 (silent forest), 2 (dusty path), 4
	/// (supplies), 5 (builder), 6 (mercant) and 7 (workshop).
	/// </summary>
	private ProgressButtonScript fireStrokeButton;
	private ButtonScript silentForestButton;
	private ButtonScript dustyPathButton;
	private ButtonScript suppliesButton;
	private ButtonScript builderButton;
	private ButtonScript mercantButton;
	private ButtonScript workshopButton;

	/// <summary>
	/// True once a button has finished its fade-in. Start seeds them from the *_ALREADY_REVEALED
	/// events, so on a reloaded view a button revealed earlier appears at full alpha at once.
	/// </summary>
	private bool silentForestButtonFullyShown = false;
	private bool dustyPathButtonFullyShown = false;
	private bool suppliesButtonFullyShown = false;
	private bool builderButtonFullyShown = false;
	private bool mercantButtonFullyShown = false;
	private bool workshopButtonFullyShown = false;
	/// <summary>
	/// Fade state shared by all six buttons. buttonColorElapsedTime grows by twice the frame time
	/// and currentButtonAlpha is half of it capped at 1, so a fade lasts one second. Update resets
	/// both to zero whenever no visible button is mid-fade.
	/// </summary>
	private float currentButtonAlpha = 0.0f;
	private float buttonColorElapsedTime = 0.0f;

	private int buttonId;
	/// <summary>
	/// Screen-pixel anchor for notification labels, both set in Start: x is the left screen edge
	/// plus padding, and y is the screen height of the camera centre.
	/// </summary>
	private float x = 0;
	private float y = 0;
	
	/// <summary>
	/// Reapplied at the start of every Update, which restores full alpha before the fade code
	/// lowers it for buttons still fading in.
	/// </summary>
	private Color defaultButtonColor;
	private Color defaultButtonFontColor = Color.grey;

	private List<string> notifications = new List<string>();

	public MainViewScript()
	{
	}
	
	/// <summary>
	/// Hides the base Start with new and calls it first, so base setup runs before this method uses
	/// style or the shared layout values.
	/// </summary>
	private new void Start()
	{
		base.Start();
		
		defaultButtonColor = new Color(0x1F/255.0f,0x24/255.0f,0x47/255.0f);
		style.normal.textColor = Color.grey;
		
		// Must come first: it computes topLeft, padding and buttonSize, which every placement call
		// below reads.
		PlaceFireProgressButton();
		
		PlaceSilentForestButton();
		PlaceDustyPathButton();
		PlaceSuppliesButton();
		PlaceBuilderButton();
		PlaceMerchantButton();
		PlaceWorkShopButton();

		BaseViewScript.notificationWidth = BaseViewScript.deviceWidthInPixels - 2 * BaseViewScript.paddingInPixels;
		// Splits the lower half of the screen into maxNumOfNotifications rows, keeping half a
		// padding per row. For example, an 800 px height, 5 rows and 20 px padding give (400 −
		// 5·0.5·20)/5 = 70 px per row.
		BaseViewScript.notificationHeight = (BaseViewScript.deviceHeightInPixels/2f - BaseViewScript.maxNumOfNotifications*0.5f * BaseViewScript.paddingInPixels)/BaseViewScript.maxNumOfNotifications;
		
		x = Camera.main.WorldToScreenPoint(BaseViewScript.topLeft).x + BaseViewScript.paddingInPixels;
		// Rows start at the camera centre's screen height, so OnGUI draws the first notification
		// at mid-screen and stacks the rest downward.
		y = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y ;
		
		fireStrokeButton.text = GS(LanguageManager.StringKey.MP_LIGHT_FIRE);
		
		//turn off all buttons until their events unlock them
		fireStrokeButton.isVisible = false;
		
		silentForestButton.isVisible = false;
		dustyPathButton.isVisible = false;
		suppliesButton.isVisible = false;
		builderButton.isVisible = false;
		mercantButton.isVisible = false;
		workshopButton.isVisible = false;
		
		// Registers this view for NewNotificationRecieved calls, paired with Detach in OnDisable.
		// The direct call two lines down shows a notification that is already queued.
		NotificationManager.Instance.Attach(this);
		GameManagerScript.Instance.currentView = gameObject;
		NewNotificationRecieved();

		//event handling for first time button display
		silentForestButtonFullyShown = EventManager.Instance.IsEventDone(EventManager.DREVENT.SILENT_FORST_ALREADY_REVEALED);
		dustyPathButtonFullyShown = EventManager.Instance.IsEventDone(EventManager.DREVENT.DUSTY_PATH_ALREADY_REVEALED);
		suppliesButtonFullyShown = EventManager.Instance.IsEventDone(EventManager.DREVENT.SUPPPLIES_ALREADY_REVEALED);
		builderButtonFullyShown = EventManager.Instance.IsEventDone(EventManager.DREVENT.BUILDER_ALREADY_REVEALED);
		mercantButtonFullyShown = EventManager.Instance.IsEventDone(EventManager.DREVENT.MERCHANT_ALREADY_REVEALED);
		workshopButtonFullyShown = EventManager.Instance.IsEventDone(EventManager.DREVENT.WORKSHOP_ALREADY_REVEALED);
	}
	
	/// <summary>
	/// All six placements follow one grid rule, in world units from topLeft. Column 1 centre x =
	/// padding + width/2, column 2 centre x = 2·padding + 1.5·width, and row n centre y =
	/// −(n·padding + (n−0.5)·height). Row 2 is left to the fire button.
	/// </summary>
	void PlaceSilentForestButton()
	{
		Transform silentForestButtonTr = PlaceButton();	
		silentForestButton = AddButtonScript(silentForestButtonTr, GS(LanguageManager.StringKey.MP_SILENT_WOOD), 1);
		
		//first column first row
		silentForestButtonTr.transform.position = topLeft + 
			new Vector3(padding + buttonSize.x/2, -padding - buttonSize.y/2, 0);
	}
	
	void PlaceDustyPathButton()
	{
		Transform dustyPathButtonTr = PlaceButton();	
		dustyPathButton = AddButtonScript(dustyPathButtonTr, GS(LanguageManager.StringKey.MP_DUSTY_PATH), 2);
		
		//second column first row
		dustyPathButtonTr.transform.position = topLeft + 
			new Vector3(2*padding + buttonSize.x * 1.5f, -padding - buttonSize.y / 2, 0);
	}
	
	void PlaceSuppliesButton()
	{
		Transform suppliesButtonTr = PlaceButton();	
		suppliesButton = AddButtonScript(suppliesButtonTr, GS(LanguageManager.StringKey.MP_SUPPLIES), 4);
		
		//first column third row
		suppliesButtonTr.transform.position = topLeft +
			new Vector3(padding + buttonSize.x / 2, -3 * padding - buttonSize.y * 2.5f, 0);
	}
	
	void PlaceBuilderButton()
	{
		Transform builderButtonTr = PlaceButton();	
		builderButton = AddButtonScript(builderButtonTr, GS(LanguageManager.StringKey.MP_BUILDER), 5);
		
		//second column third row
		builderButtonTr.transform.position = topLeft +
			new Vector3((2.0f * padding + buttonSize.x * 1.5f), -3 * padding - buttonSize.y * 2.5f, 0);
	}
	
	void PlaceMerchantButton()
	{
		Transform merchantButtonTr = PlaceButton();	
		mercantButton = AddButtonScript(merchantButtonTr, GS(LanguageManager.StringKey.MP_MERCHANT), 6);
		
		//first column fourth row
		merchantButtonTr.transform.position = topLeft +
			new Vector3(padding + buttonSize.x / 2, -4 * padding - buttonSize.y * 3.5f, 0);
	}
	
	void PlaceWorkShopButton()
	{
	
		Transform workshopButtonTr = PlaceButton();	
		workshopButton = AddButtonScript(workshopButtonTr, GS(LanguageManager.StringKey.MP_WORKSHOP), 7);
		
		//second column fourth row
		workshopButtonTr.transform.position = topLeft +
			new Vector3(2 * padding + buttonSize.x * 1.5f, -4 * padding - buttonSize.y * 3.5f, 0);
	}
	
	/// <summary>
	/// Sets the shared screen metrics and button size from the camera and the prefab sprite. It
	/// then places the fire button centred in row 2 and wraps it in a progress button with tap id
	/// 3.
	/// </summary>
	private void PlaceFireProgressButton()
	{
		Camera camera = Camera.main;
		// An orthographic camera sees twice its orthographicSize vertically in world units, and
		// the width follows from the aspect ratio.
		BaseViewScript.deviceHeight = 2f * camera.orthographicSize;
		BaseViewScript.deviceWidth = BaseViewScript.deviceHeight * camera.aspect;
		BaseViewScript.deviceWidthInPixels = camera.pixelWidth;
		BaseViewScript.deviceHeightInPixels = camera.pixelHeight;
		
		// World position of the visible top-left corner, the origin for every button placement.
		BaseViewScript.topLeft = new Vector3( Camera.main.transform.position.x - BaseViewScript.deviceWidth/2,
		                                    Camera.main.transform.position.y + BaseViewScript.deviceHeight/2,0);
		
		BaseViewScript.padding = BaseViewScript.paddingPercentage * BaseViewScript.deviceWidth;
		
		Transform buttonTr = Instantiate(buttonBGPrefab) as Transform;
		
		// Unscaled sprite size in screen pixels, measured from the renderer bounds before the
		// scale below is applied.
		Vector3 textureSize = Camera.main.WorldToScreenPoint(buttonTr.renderer.bounds.max) - Camera.main.WorldToScreenPoint(buttonTr.renderer.bounds.min);
		paddingInPixels = BaseViewScript.paddingPercentage * camera.pixelWidth;
		// Two columns with three paddings. For example, a 1080 px width at 5% padding gives 54 px
		// padding and (1080 − 162)/2 = 459 px per button.
		BaseViewScript.buttonWidthInPixels = (camera.pixelWidth - 3 * paddingInPixels) / 2; // 2 columns
		// Four rows with five paddings, fitted into the top half of the screen. For example, a
		// 1920 px height with 54 px padding gives (960 − 270)/4 = 172.5 px.
		BaseViewScript.buttonHeightInPixels = (camera.pixelHeight / 2f - 5 * BaseViewScript.paddingInPixels) / 4; //4 rows
		// Stretches the measured sprite to the target pixel size on each axis.
		BaseViewScript.scaleButton.x = BaseViewScript.buttonWidthInPixels / textureSize.x;
		BaseViewScript.scaleButton.y = BaseViewScript.buttonHeightInPixels / textureSize.y;
		
	
		Vector3 localScale = buttonTr.localScale;
		localScale.x = BaseViewScript.scaleButton.x;
		localScale.y = BaseViewScript.scaleButton.y;
		buttonTr.localScale = localScale;
		// Measured after scaling, so buttonSize is the final world size that the grid placements
		// use.
		BaseViewScript.buttonSize = buttonTr.renderer.bounds.max - buttonTr.renderer.bounds.min;
		
		buttonTr.transform.position = BaseViewScript.topLeft + new Vector3(BaseViewScript.deviceWidth / 2, -2 * BaseViewScript.padding - 1.5f * BaseViewScript.buttonSize.y,0);
		
		
		buttonTr.parent = this.gameObject.transform;
		buttonTr.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		fireStrokeButton = AddProgressButtonScript(buttonTr, GS(LanguageManager.StringKey.MP_STOKE_FIRE), 3 ); //fire button for stroking
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame: restore the default colours, show the fire button and its bar once the game
		// has started, advance fade-ins for unlocked buttons, then refresh every label from game
		// state.
		fireStrokeButton.forcedColor = defaultButtonColor;
		silentForestButton.forcedColor = defaultButtonColor;
		dustyPathButton.forcedColor = defaultButtonColor;
		suppliesButton.forcedColor = defaultButtonColor;
		builderButton.forcedColor = defaultButtonColor;
		mercantButton.forcedColor = defaultButtonColor;
		workshopButton.forcedColor = defaultButtonColor;
		fireStrokeButton.forcedFontColor = defaultButtonFontColor;
		silentForestButton.forcedFontColor = defaultButtonFontColor;
		dustyPathButton.forcedFontColor = defaultButtonFontColor;
		suppliesButton.forcedFontColor = defaultButtonFontColor;
		builderButton.forcedFontColor = defaultButtonFontColor;
		mercantButton.forcedFontColor = defaultButtonFontColor;
		workshopButton.forcedFontColor = defaultButtonFontColor;
		
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.GAME_STARTED))
		{
			fireStrokeButton.isVisible = true;
			fireStrokeButton.barDisplay = FireManager.Instance.FlameReadyPercentage();
		}
		
		//while no shown button is still fading in, the next one to appear fades in from nothing
		if ((!silentForestButton.isVisible || silentForestButtonFullyShown) && (!dustyPathButton.isVisible || dustyPathButtonFullyShown)
		    && (!suppliesButton.isVisible || suppliesButtonFullyShown) && (!builderButton.isVisible || builderButtonFullyShown)
		    && (!mercantButton.isVisible || mercantButtonFullyShown) && (!workshopButton.isVisible || workshopButtonFullyShown))
		{
			// Each new fade starts at zero. Because this check runs before the unlock blocks, a
			// button that becomes visible this frame still begins from alpha 0.
			currentButtonAlpha = 0.0f;
			buttonColorElapsedTime = 0.0f;
		}
		
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.SILENT_FOREST_UNLOCKED))
		{
			silentForestButton.isVisible = true;
			if (!silentForestButtonFullyShown)
			{
				//if this is the first time you are seeing this button, slowly make it appear
				if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.SILENT_FORST_ALREADY_REVEALED))
				{
					SoundManagerScript.Instance.MakeSilentWoodIntroSound();
				}
				// Set on the first reveal frame, so the intro sound above plays once. A restart
				// during the fade shows the button at full alpha.
				EventManager.Instance.SetEventDone(EventManager.DREVENT.SILENT_FORST_ALREADY_REVEALED);
				
				if (currentButtonAlpha < 1.0)
				{
					// At 60 fps, each frame adds about 0.033 to the timer and 0.017 to alpha, so
					// alpha reaches 1 after about 60 frames; the next frame takes the else branch
					// and ends the fade. When several buttons fade in the same frame, each block
					// adds its step to the shared timer.
					buttonColorElapsedTime += 2f * Time.deltaTime;
					currentButtonAlpha = Mathf.Min (1.0f, buttonColorElapsedTime / 2.0f);
				}
				else
				{
					silentForestButtonFullyShown = true;
				}
				
				// Replaces only the alpha of the normal, OnRoar, font and font OnRoar colours,
				// keeping the RGB set at the top of Update.
				Color oldCol = silentForestButton.forcedColor;
				silentForestButton.forcedColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = silentForestButton.forcedColorOnRoar;
				silentForestButton.forcedColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = silentForestButton.forcedFontColor;
				silentForestButton.forcedFontColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = silentForestButton.forcedFontColorOnRoar;
				silentForestButton.forcedFontColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
			}
		}
		
		// Same fade sequence as the silent forest block, without an intro sound. Block order does
		// not matter, since each block checks its own events.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.BUILD_BUTTON_UNLOCKED))
		{
			builderButton.isVisible = true;
			if (!builderButtonFullyShown)
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.BUILDER_ALREADY_REVEALED);
				
				if (currentButtonAlpha < 1.0)
				{
					buttonColorElapsedTime += 2f * Time.deltaTime;
					currentButtonAlpha = Mathf.Min (1.0f, buttonColorElapsedTime / 2.0f );
				}
				else
				{
					builderButtonFullyShown = true;
				}
				
				Color oldCol = builderButton.forcedColor;
				builderButton.forcedColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = builderButton.forcedColorOnRoar;
				builderButton.forcedColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = builderButton.forcedFontColor;
				builderButton.forcedFontColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = builderButton.forcedFontColorOnRoar;
				builderButton.forcedFontColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
			}
		}
		
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.SUPPLIES_UNLOCKED))
		{
			suppliesButton.isVisible = true;
			if (!suppliesButtonFullyShown)
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.SUPPPLIES_ALREADY_REVEALED);
				
				if (currentButtonAlpha < 1.0)
				{
					buttonColorElapsedTime += 2f * Time.deltaTime;
					currentButtonAlpha = Mathf.Min (1.0f, buttonColorElapsedTime / 2.0f);
				}
				else
				{
					suppliesButtonFullyShown = true;
				}
				
				Color oldCol = suppliesButton.forcedColor;
				suppliesButton.forcedColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = suppliesButton.forcedColorOnRoar;
				suppliesButton.forcedColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = suppliesButton.forcedFontColor;
				suppliesButton.forcedFontColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = suppliesButton.forcedFontColorOnRoar;
				suppliesButton.forcedFontColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
			}
		}
		
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.TRADING_POST_BUILT))
		{
			mercantButton.isVisible = true;
			if (!mercantButtonFullyShown)
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.MERCHANT_ALREADY_REVEALED);
				
				if (currentButtonAlpha < 1.0)
				{
					buttonColorElapsedTime += 2f * Time.deltaTime;
					currentButtonAlpha = Mathf.Min (1.0f, buttonColorElapsedTime / 2.0f);
				}
				else
				{
					mercantButtonFullyShown = true;
				}
				
				Color oldCol = mercantButton.forcedColor;
				mercantButton.forcedColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = mercantButton.forcedColorOnRoar;
				mercantButton.forcedColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = mercantButton.forcedFontColor;
				mercantButton.forcedFontColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = mercantButton.forcedFontColorOnRoar;
				mercantButton.forcedFontColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
			}
		}
		
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.WORKSHOP_BUILT))
		{
			workshopButton.isVisible = true;
			if (!workshopButtonFullyShown)
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.WORKSHOP_ALREADY_REVEALED);
				
				if (currentButtonAlpha < 1.0)
				{
					buttonColorElapsedTime += 2f * Time.deltaTime;
					currentButtonAlpha = Mathf.Min (1.0f, buttonColorElapsedTime / 2.0f);
				}
				else
				{
					workshopButtonFullyShown = true;
				}
				
				Color oldCol = workshopButton.forcedColor;
				workshopButton.forcedColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = workshopButton.forcedColorOnRoar;
				workshopButton.forcedColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = workshopButton.forcedFontColor;
				workshopButton.forcedFontColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = workshopButton.forcedFontColorOnRoar;
				workshopButton.forcedFontColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
			}
		}
			
		// Like the silent forest block, plays its intro sound only on the first frame, before
		// DUSTY_PATH_ALREADY_REVEALED is set.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.DUSTY_PATH_UNLOCKED))
		{
			dustyPathButton.isVisible = true;
			if (!dustyPathButtonFullyShown)
			{
				if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.DUSTY_PATH_ALREADY_REVEALED))
				{
					SoundManagerScript.Instance.MakeDustyPathIntroSound();
				}
				EventManager.Instance.SetEventDone(EventManager.DREVENT.DUSTY_PATH_ALREADY_REVEALED);
				
				if (currentButtonAlpha < 1.0)
				{
					buttonColorElapsedTime += 2f * Time.deltaTime;
					currentButtonAlpha = Mathf.Min (1.0f, buttonColorElapsedTime / 2.0f );
				}
				else
				{
					dustyPathButtonFullyShown = true;
				}
				
				Color oldCol = dustyPathButton.forcedColor;
				dustyPathButton.forcedColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = dustyPathButton.forcedColorOnRoar;
				dustyPathButton.forcedColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = dustyPathButton.forcedFontColor;
				dustyPathButton.forcedFontColor = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
				oldCol = dustyPathButton.forcedFontColorOnRoar;
				dustyPathButton.forcedFontColorOnRoar = new Color(oldCol.r, oldCol.g,oldCol.b,currentButtonAlpha);
			}
		}
		
		// Labels are recomputed every frame, so they follow the FireManager state and the
		// GameManagerScript flags.
		if (FireManager.Instance.stateOfFire == FireManager.StateOfFire.Dead)
		{
			fireStrokeButton.text = GS(LanguageManager.StringKey.MP_LIGHT_FIRE);
		}
		else
		{
			fireStrokeButton.text = GS(LanguageManager.StringKey.MP_STOKE_FIRE);
		}
			
		if (GameManagerScript.Instance.buttonTitleDustyPathNew)
		{
			dustyPathButton.text = GS(LanguageManager.StringKey.MP_NEW_ITEM_IN_PATH);
		}
		else
		{
			dustyPathButton.text = GS(LanguageManager.StringKey.MP_DUSTY_PATH);
		}

		
		// ALL_COVERSATION_FINISHED outranks the new-building flag, so the builder label stays "!"
		// even when a new building is flagged.
		if (EventManager.Instance.IsEventDone 
		    (EventManager.DREVENT.ALL_COVERSATION_FINISHED))
		{
			builderButton.text ="!";
		}
		else if (GameManagerScript.Instance.buttonTitleBuilderNew)
		{
			builderButton.text = GS(LanguageManager.StringKey.MP_NEW_BUILDING);
		}
		else
		{
			builderButton.text = GS(LanguageManager.StringKey.MP_BUILDER);
		}
		
		if (GameManagerScript.Instance.buttonTitleWorkshopNew)
		{
			workshopButton.text = GS(LanguageManager.StringKey.MP_NEW_CRAFT);
		}
		else
		{
			workshopButton.text = GS(LanguageManager.StringKey.MP_WORKSHOP);
		}
		
		if (GameManagerScript.Instance.buttonTitleMerchantNew)
		{
			mercantButton.text = GS(LanguageManager.StringKey.MP_NEW_ITEM);
		}
		else
		{
			mercantButton.text = GS(LanguageManager.StringKey.MP_MERCHANT);
		}
		
		// The new-workers flag wins; otherwise the hut count picks the label. 0 gives
		// MP_SILENT_WOOD, 1 gives MP_LONELY_HUT, 2–5 give MP_SMALL_VILLAGE, 6–11 give
		// MP_LARGE_VILLAGE, and 12 or more give MP_RACOUS_VILLAGE. For example, 7 huts give the
		// large village label.
		int hutCount = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.HUT];		
		if (GameManagerScript.Instance.buttonTitleSilentForestNew)
		{
			silentForestButton.text = GS(LanguageManager.StringKey.MP_NEW_WORKERS);
		}
		else if (hutCount == 0)
		{
			silentForestButton.text = GS(LanguageManager.StringKey.MP_SILENT_WOOD);
		}
		else if (hutCount == 1)
		{
			silentForestButton.text = GS(LanguageManager.StringKey.MP_LONELY_HUT);
		}
		else if (hutCount < 6)
		{
			silentForestButton.text = GS(LanguageManager.StringKey.MP_SMALL_VILLAGE);
		}
		else if (hutCount < 12)
		{
			silentForestButton.text = GS(LanguageManager.StringKey.MP_LARGE_VILLAGE);
		}
		else
		{ 
			// Reached on every frame while there are 12 or more huts, so TOWN_IS_BIG is set again
			// each frame.
			EventManager.Instance.SetEventDone(EventManager.DREVENT.TOWN_IS_BIG);
			silentForestButton.text = GS(LanguageManager.StringKey.MP_RACOUS_VILLAGE);
		}
	}
	
	void OnGUI()
	{
		// Draws one label per queued notification, up to maxNumOfNotifications. Slot 0 shows the
		// typed-out currentLine, and later slots show their stored text, dimmed by position.
		for (int i=0; i< BaseViewScript.maxNumOfNotifications; i++)
		{
			string messageToPrint = string.Empty;

			if (NotificationManager.Instance.notifications.Count > i)
			{
				if (i == 0)
				{
					messageToPrint = currentLine;
				}
				else
				{
					SerializableDictionary<string, object> messageDict = NotificationManager.Instance.notifications[i];
					messageToPrint = (string)messageDict["notification"];
				}
				
				
				// Converts screen y (origin at the bottom) to GUI y (origin at the top). Each slot
				// sits notificationHeight plus half a padding below the previous one, starting
				// from the camera centre.
				float y_val = Screen.height - (y - i * (BaseViewScript.notificationHeight + BaseViewScript.paddingInPixels * 0.5f));
				Rect r = new Rect(this.x, y_val, BaseViewScript.notificationWidth,BaseViewScript.notificationHeight);
				if (i==0)
				{
					// Black on a full fire, white otherwise.
					style.normal.textColor = FireManager.Instance.IsFullFire() ? Color.black : Color.white;
					// Typing effect: one more character of currentFullLine is revealed whenever
					// updateTimeElapsed reaches updateTimeFull, and the timer then restarts from
					// zero.
					if (currentLine.Length < currentFullLine.Length)
					{
						if (updateTimeFull <= updateTimeElapsed)
						{
							currentLine = currentFullLine.Substring(0,currentLine.Length+1);
							updateTimeElapsed = 0;
						}
						else if (Event.current.type == EventType.Repaint)
						{
							// OnGUI runs several times per frame, so time is counted only on
							// Repaint events to add it once per frame.
							updateTimeElapsed += Time.deltaTime;
						}
					}
					else
					{
						currentLine = currentFullLine;
					}
					
					GUI.Label(r,currentLine, style);
				}
				else
				{
					// Alpha falls with slot index. With 5 slots, for example, slot 1 gets 0.9 and
					// slot 4 gets 0.6.
					style.normal.textColor = new Color(0.4f,0.4f,0.4f,(0.5f+0.1f * (maxNumOfNotifications-i)));
					GUI.Label(r,messageToPrint,style);
				}
			}
		}
	}
	
	/// <summary>
	/// Ids match those passed to AddButtonScript and AddProgressButtonScript. Id 3 stokes the fire,
	/// the others load a view and pass this view's GameObject, and unknown ids do nothing.
	/// </summary>
	public override void ReactToButtonTap(int num)
	{
		switch (num)
		{
		case 1: //silent forest button tapped
			GameManagerScript.Instance.LoadSilentForestView(this.gameObject);
			break;
		case 2: //dusty path button tapped
			GameManagerScript.Instance.LoadDustyPathView(this.gameObject);
			break;
		case 3: //stroking fire button tapped
		        FireManager.Instance.Stroke();
			break;
		
		case 4: //supplies button tapped  
			GameManagerScript.Instance.LoadSupplyView(this.gameObject);
		    break;
		case 5: //builder button tapped
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.ALL_COVERSATION_FINISHED))
				GameManagerScript.Instance.LoadBuilderView(this.gameObject);
			else
				GameManagerScript.Instance.LoadBuilderView(this.gameObject);
			break;
		case 6: //merchant button tapped  
			GameManagerScript.Instance.LoadMerchantView(this.gameObject);
			break;
		case 7: //workshop tapped
			GameManagerScript.Instance.LoadWorkshopView(this.gameObject);
			break;
		default:
			break;
		}
			
	}
	
	/// <summary>
	/// Loads notifications[0] into currentFullLine. An animated entry shown for the first time
	/// starts empty so OnGUI types it out; otherwise it appears whole. Returns early, keeping the
	/// current text, when there is nothing to show.
	/// </summary>
	public override void NewNotificationRecieved()
	{
		if (NotificationManager.Instance == null ||
		    NotificationManager.Instance.notifications == null ||
		    NotificationManager.Instance.notifications.Count == 0)
		{
			return;
		}
		
		currentLine = string.Empty;
		
		SerializableDictionary<string, object> messageDict = NotificationManager.Instance.notifications[0];
		
		currentFullLine = (string)messageDict["notification"];
		bool isAnimated = (bool)messageDict["isAnimated"];
		bool isUsed = (bool)messageDict["isUsed"];
		// Marked after the old value is read, so the same entry is typed out only once, even if
		// the view is opened again.
		messageDict["isUsed"] = true;
		
		if (isAnimated && (!isUsed))
		{
			currentLine = string.Empty;
		}
		else
		{
			currentLine = currentFullLine;
		}
		
	}
	
	/// <summary>
	/// Pairs with the Attach in Start, so a disabled view gets no notification calls.
	/// </summary>
	void OnDisable()
	{
		NotificationManager.Instance.Detach(this);
	}
}
