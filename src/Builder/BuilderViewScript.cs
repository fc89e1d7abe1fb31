/*
 * Runs the builder screen: a three-column grid of build buttons under a typed-out notification
 * line, with full-width settings and save buttons near the bottom. Start works out the layout from
 * the BaseViewScript device metrics, then initialiseButtons creates the grid buttons hidden. Each
 * frame, Update reapplies their colours and reveals each one whose unlock event is done, and hides
 * them all once the conversation-finished event is done. OnGUI types out the text chosen by
 * NewNotificationRecieved, which NotificationManager calls while this view is attached. Taps reach
 * ReactToButtonTap by id: 1 goes back, 2–11 send build requests to SupplyManager, 15 opens
 * settings and 16 saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuilderViewScript : BaseViewScript
{
	/// <summary>
	/// GUI-space rectangle for the notification label, with y measured from the top of the screen.
	/// It is one button high and as wide as the device minus padding on each side.
	/// </summary>
	public Rect notificationRect;

	float buttonLocalWidth;

	float buttonLocalHeight;

	/// <summary>
	/// Grid cell width in screen pixels. AddButton divides it by the prefab's on-screen width to
	/// get the x scale.
	/// </summary>
	float buttonLocalWidthInPixels;

	float buttonLocalHeightInPixels;

	float paddingBetweenButtons;

	/// <summary>
	/// Gap between grid cells, half the base padding. The world-unit version above spaces cell
	/// positions in AddButton.
	/// </summary>
	float paddingBetweenButtonsInPixels;

	/// <summary>
	/// GUI y just below the bottom edge of notificationRect.
	/// </summary>
	float startY;

	/// <summary>
	/// Grid column count. AddButton takes index % buttonsPerRow as the column and index /
	/// buttonsPerRow as the row.
	/// </summary>
	int buttonsPerRow = 3;

	/// <summary>
	/// Divides the available height into this many rows. It is public, so a serialized value can
	/// replace 10.
	/// </summary>
	public int numberOfRows = 10;

	private bool hasCartButtonBeenAdded;

	private bool hasTrapButtonBeenAdded;

	private bool hasHutButtonBeenAdded;

	/// <summary>
	/// Starts at -1 so the first AddButton call increments it to 0, the top-left cell. Each call
	/// takes the next cell; for example index 7 lands in row 2, column 1.
	/// </summary>
	private int lastAddedButtonIndex = -1;

	private ButtonScript cartButton;

	private ButtonScript trapButton;

	private ButtonScript hutButton;

	private ButtonScript tradePostButton;

	private ButtonScript tanneryButton;

	private ButtonScript lodgeButton;

	private ButtonScript smokehouseButton;

	private ButtonScript workshopButton;

	private ButtonScript steelworksButton;

	private ButtonScript armouryButton;

	private Color defaultButtonColor;

	private Color defaultButtonFontColor = Color.grey;

	/// <summary>
	/// World y of the top of the grid: two paddings and two button heights below the top-left
	/// corner.
	/// </summary>
	public float initialButtonY;

	private ButtonScript saveButton;

	public virtual void Start()
	{
		base.Start();
		// Id 1 is the back button, handled by case 1 in ReactToButtonTap.
		PlaceBackButton(1);
		// Screen position of the camera centre plus half the device height gives the pixel y of
		// the view's top edge; the next line finds its left edge the same way.
		float topY = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + BaseViewScript.deviceHeightInPixels / 2f;
		float leftX = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - BaseViewScript.deviceWidthInPixels / 2f;
		// Screen y grows upward but GUI Rect y grows downward, hence Screen.height minus the
		// value. The rect's top sits 1.5 paddings and one button height below the top edge,
		// leaving room for the back button.
		notificationRect = new Rect(leftX + BaseViewScript.paddingInPixels, Screen.height - (topY - (1.5f * BaseViewScript.paddingInPixels + BaseViewScript.buttonHeightInPixels)), BaseViewScript.deviceWidthInPixels - 2f * BaseViewScript.paddingInPixels, BaseViewScript.buttonHeightInPixels);
		paddingBetweenButtons = BaseViewScript.padding / 2f;
		paddingBetweenButtonsInPixels = BaseViewScript.paddingInPixels / 2f;
		// Three columns share the width left after two outer paddings and two inner gaps. With
		// deviceWidth 10, padding 0.4 and gap 0.2: (10 - 0.8 - 0.4) / 3 ≈ 2.93.
		buttonLocalWidth = (BaseViewScript.deviceWidth - 2f * BaseViewScript.padding - (buttonsPerRow - 1) * paddingBetweenButtons) / buttonsPerRow;
		// Reserves two button heights and two paddings, subtracts one gap per row, then divides by
		// numberOfRows.
		buttonLocalHeight = (BaseViewScript.deviceHeight - 2f * BaseViewScript.buttonSize.y - 2f * BaseViewScript.padding - numberOfRows * paddingBetweenButtons) / numberOfRows;
		buttonLocalWidthInPixels = (BaseViewScript.deviceWidthInPixels - 2f * BaseViewScript.paddingInPixels - (buttonsPerRow - 1) * paddingBetweenButtonsInPixels) / buttonsPerRow;
		buttonLocalHeightInPixels = (BaseViewScript.deviceHeightInPixels - 2f * BaseViewScript.buttonHeightInPixels - 2f * BaseViewScript.paddingInPixels - numberOfRows * paddingBetweenButtonsInPixels) / numberOfRows;
		startY = notificationRect.y + notificationRect.height;
		initialButtonY = BaseViewScript.topLeft.y - 2f * BaseViewScript.padding - 2f * BaseViewScript.buttonSize.y;
		// Has to come after the layout values above, because AddButton reads the pixel sizes,
		// paddingBetweenButtons and initialButtonY.
		initialiseButtons();
		defaultButtonColor = new Color(31f / 255f, 36f / 255f, 71f / 255f);
		defaultButtonFontColor = Color.grey;
		// Registers the view so NotificationManager can call NewNotificationRecieved on it;
		// OnDisable detaches it again.
		NotificationManager.Instance.Attach(this);
		// Pulls the newest notification at once so the label has text when the view opens.
		NewNotificationRecieved();
		// Clearing currentLine after that pull means even a non-animated message is typed out from
		// empty by OnGUI.
		currentLine = string.Empty;
		GameManagerScript.Instance.buttonTitleBuilderNew = false;
	}

	public Transform PlaceSettingButton(int id)
	{
		float width = BaseViewScript.deviceWidthInPixels - 2f * BaseViewScript.paddingInPixels;
		float height = BaseViewScript.buttonHeightInPixels;
		Transform buttonTransform = Object.Instantiate(buttonBGPrefab) as Transform;
		// On-screen size of the unscaled prefab. Dividing the wanted pixel size by it gives the
		// scale that makes the button that many pixels wide and tall.
		Vector3 screenSize = Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.min);
		Vector3 localScale = buttonTransform.localScale;
		localScale.x = width / screenSize.x;
		localScale.y = height / screenSize.y;
		buttonTransform.localScale = localScale;
		// Centred horizontally, one padding plus two button heights above the bottom edge.
		buttonTransform.position = BaseViewScript.topLeft + new Vector3(BaseViewScript.deviceWidth / 2f, -BaseViewScript.deviceHeight + BaseViewScript.padding + 2f * BaseViewScript.buttonSize.y, 0f);
		buttonTransform.parent = base.gameObject.transform;
		// Id 15 is handled as the settings button in ReactToButtonTap.
		AddButtonScript(buttonTransform, GS(LanguageManager.StringKey.BP_SETTINGS_BUTTON), id);
		return buttonTransform;
	}

	public Transform PlaceSaveButton(int id)
	{
		float width = BaseViewScript.deviceWidthInPixels - 2f * BaseViewScript.paddingInPixels;
		float height = BaseViewScript.buttonHeightInPixels;
		Transform buttonTransform = Object.Instantiate(buttonBGPrefab) as Transform;
		Vector3 screenSize = Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.min);
		Vector3 localScale = buttonTransform.localScale;
		localScale.x = width / screenSize.x;
		localScale.y = height / screenSize.y;
		buttonTransform.localScale = localScale;
		// One extra padding and one extra button height above the settings button, so the save
		// button stacks directly over it.
		buttonTransform.position = BaseViewScript.topLeft + new Vector3(BaseViewScript.deviceWidth / 2f, -BaseViewScript.deviceHeight + 2f * BaseViewScript.padding + 3f * BaseViewScript.buttonSize.y, 0f);
		buttonTransform.parent = base.gameObject.transform;
		// The reference is kept so SaveEveryThing can change this button's label.
		saveButton = AddButtonScript(buttonTransform, GS(LanguageManager.StringKey.BP_SAVE_GAME_BUTTON), id);
		return buttonTransform;
	}

	public virtual void initialiseButtons()
	{
		// Ids 2–11 fill grid cells 0–9 in call order, so reordering these calls moves buttons on
		// screen. All start hidden and Update reveals them.
		cartButton = AddButton(GS(LanguageManager.StringKey.BP_CART_BUTTON), 2);
		trapButton = AddButton(GS(LanguageManager.StringKey.BP_TRAP_BUTTON), 3);
		hutButton = AddButton(GS(LanguageManager.StringKey.BP_HUT_BUTTON), 4);
		tradePostButton = AddButton(GS(LanguageManager.StringKey.BP_TRADE_POST_BUTTON), 5);
		tanneryButton = AddButton(GS(LanguageManager.StringKey.BP_TANNEY_BUTTON), 6);
		lodgeButton = AddButton(GS(LanguageManager.StringKey.BP_LODGE_BUTTON), 7);
		smokehouseButton = AddButton(GS(LanguageManager.StringKey.BP_SMOKE_HOUSE_BUTTON), 8);
		workshopButton = AddButton(GS(LanguageManager.StringKey.BP_WORKSHOP_BUTTON), 9);
		steelworksButton = AddButton(GS(LanguageManager.StringKey.BP_STEELWORKS_BUTTON), 10);
		armouryButton = AddButton(GS(LanguageManager.StringKey.BP_ARMOURY_BUTTON), 11);
		cartButton.isVisible = false;
		trapButton.isVisible = false;
		hutButton.isVisible = false;
		tradePostButton.isVisible = false;
		tanneryButton.isVisible = false;
		lodgeButton.isVisible = false;
		smokehouseButton.isVisible = false;
		workshopButton.isVisible = false;
		steelworksButton.isVisible = false;
		armouryButton.isVisible = false;
		// These two are placed directly rather than through AddButton, so they take no grid cell
		// and do not advance lastAddedButtonIndex.
		PlaceSettingButton(15);
		PlaceSaveButton(16);
	}

	private void Update()
	{
		// Colours are forced again every frame, so any other change to these buttons' colours
		// lasts at most one frame.
		cartButton.forcedColor = defaultButtonColor;
		trapButton.forcedColor = defaultButtonColor;
		hutButton.forcedColor = defaultButtonColor;
		tradePostButton.forcedColor = defaultButtonColor;
		tanneryButton.forcedColor = defaultButtonColor;
		lodgeButton.forcedColor = defaultButtonColor;
		smokehouseButton.forcedColor = defaultButtonColor;
		workshopButton.forcedColor = defaultButtonColor;
		steelworksButton.forcedColor = defaultButtonColor;
		armouryButton.forcedColor = defaultButtonColor;
		cartButton.forcedFontColor = defaultButtonFontColor;
		trapButton.forcedFontColor = defaultButtonFontColor;
		hutButton.forcedFontColor = defaultButtonFontColor;
		tradePostButton.forcedFontColor = defaultButtonFontColor;
		tanneryButton.forcedFontColor = defaultButtonFontColor;
		lodgeButton.forcedFontColor = defaultButtonFontColor;
		smokehouseButton.forcedFontColor = defaultButtonFontColor;
		workshopButton.forcedFontColor = defaultButtonFontColor;
		steelworksButton.forcedFontColor = defaultButtonFontColor;
		armouryButton.forcedFontColor = defaultButtonFontColor;
		// In this method a button only becomes hidden again through the final block; an unlocked
		// button otherwise stays visible.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.CART_UNLOCKED))
		{
			cartButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.TRAP_UNLOCKED))
		{
			trapButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.HUT_UNLOCKED))
		{
			hutButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.TRADEPOST_UNLOCKED))
		{
			tradePostButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.TANNERY_UNLOCKED))
		{
			tanneryButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.LODGE_UNLOCKED))
		{
			lodgeButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.SMOKEHOUSE_UNLOCKED))
		{
			smokehouseButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.WORKSHOP_UNLOCKED))
		{
			workshopButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.STEELWORKS_UNLOCKED))
		{
			steelworksButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.ARMOURY_UNLOCKED))
		{
			armouryButton.isVisible = true;
		}
		// Checked last, so it overrides any unlock reveal made earlier in the same frame.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.ALL_COVERSATION_FINISHED))
		{
			cartButton.isVisible = false;
			trapButton.isVisible = false;
			hutButton.isVisible = false;
			tradePostButton.isVisible = false;
			tanneryButton.isVisible = false;
			lodgeButton.isVisible = false;
			smokehouseButton.isVisible = false;
			workshopButton.isVisible = false;
			steelworksButton.isVisible = false;
			armouryButton.isVisible = false;
		}
	}

	private void OnGUI()
	{
		// Text colour switches with FireManager.IsFullFire: black when it returns true, white
		// otherwise.
		style.normal.textColor = (FireManager.Instance.IsFullFire() ? Color.black : Color.white);
		// Typewriter effect: one more character is added each time updateTimeElapsed reaches
		// updateTimeFull, and the timer then resets.
		if (currentLine.Length < currentFullLine.Length)
		{
			if (updateTimeFull <= updateTimeElapsed)
			{
				currentLine = currentFullLine.Substring(0, currentLine.Length + 1);
				updateTimeElapsed = 0f;
			}
			else if (Event.current.type == EventType.Repaint)
			{
				// Time is only added on Repaint because OnGUI runs several times per frame for
				// layout and input events. Counting every pass would make the text appear faster.
				updateTimeElapsed += Time.deltaTime;
			}
		}
		else
		{
			// Once caught up, the label snaps to the full line. This also replaces longer text
			// left in currentLine, such as the override below from an earlier pass.
			currentLine = currentFullLine;
		}
		// After the conversation has ended, and while the builder is the active view, a fixed
		// message replaces the typed line on every pass.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.ALL_COVERSATION_FINISHED) && GameManagerScript.Instance.activeMainView == GameManagerScript.View.Builder)
		{
			currentLine = GS(LanguageManager.StringKey.BP_SHE_NOT_HERE);
		}
		GUI.Label(notificationRect, currentLine, style);
	}

	public ButtonScript AddButton(string buttonTitle, int buttonId)
	{
		lastAddedButtonIndex++;
		Transform buttonTransform = Object.Instantiate(buttonBGPrefab) as Transform;
		Vector3 localScale = buttonTransform.localScale;
		// Measures the prefab's unscaled pixel size so the grid cell size in pixels can be turned
		// into a scale.
		Vector3 screenSize = Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.min);
		localScale.x = buttonLocalWidthInPixels / screenSize.x;
		localScale.y = buttonLocalHeightInPixels / screenSize.y;
		buttonTransform.localScale = localScale;
		// Size in world units after scaling, used to step between cells.
		Vector3 size = buttonTransform.renderer.bounds.max - buttonTransform.renderer.bounds.min;
		// For example, index 4 gives column 1. Then x = left + padding + 1 gap + 1.5 widths, the
		// centre of the second cell.
		float x = BaseViewScript.topLeft.x + BaseViewScript.padding + (lastAddedButtonIndex % buttonsPerRow) * paddingBetweenButtons + (lastAddedButtonIndex % buttonsPerRow + 0.5f) * size.x;
		// For index 4 the row is 1, so y = initialButtonY - 1.5 heights - 1 gap, the centre of the
		// second row.
		float y = initialButtonY - (lastAddedButtonIndex / buttonsPerRow + 0.5f) * size.y - (lastAddedButtonIndex / buttonsPerRow) * paddingBetweenButtons;
		buttonTransform.position = new Vector3(x, y, 0f);
		buttonTransform.parent = base.transform;
		// Goes through the virtual ActivateButton, so a subclass can change how each grid button
		// is wired up.
		return ActivateButton(buttonTransform, buttonTitle, buttonId);
	}

	public virtual ButtonScript ActivateButton(Transform button, string buttonTitle, int buttonId)
	{
		return AddButtonScript(button, buttonTitle, buttonId);
	}

	private IEnumerator SaveEveryThing()
	{
		saveButton.text = GS(LanguageManager.StringKey.BP_SAVING_BUTTON);
		// Yields for 0.1 s so the "saving" label can be drawn before the save calls below run.
		yield return new WaitForSeconds(0.1f);
		EventManager.Instance.SaveData();
		FireManager.Instance.SaveData();
		NotificationManager.Instance.SaveData();
		SupplyManager.Instance.SaveData();
		WorkForceManager.Instance.SaveData();
		SilentForestManager.Instance.SaveData();
		DustyPathManager.Instance.SaveData();
		// The map is saved on another thread. The loop below yields each frame until isSaving
		// clears, and only then shows the done label.
		MapManager.Instance.SaveInDifferentThread();
		FarmMananger.Instance.SaveData();
		StarShipManager.Instance.SaveData();
		while (MapManager.Instance.isSaving)
		{
			yield return null;
		}
		saveButton.text = GS(LanguageManager.StringKey.BP_DONE_BUTTON);
	}

	public override void ReactToButtonTap(int num)
	{
		switch (num)
		{
		case 1:
			GameManagerScript.Instance.LoadMainView(gameObject);
			break;
		// If the full item is owned, settings opens at once. Otherwise, when isTimeToBuyItem is
		// true, a purchase alert appears instead of settings; if not, usage is counted and
		// settings opens.
		case 15:
		{
			SilentWoodAssetStore silentWoodAssetStore = new SilentWoodAssetStore();
			if (silentWoodAssetStore.hasItemBeenPurchased("com.galnomex.silentwoodfull"))
			{
				GameManagerScript.Instance.LoadSettingsView(gameObject);
			}
			else if (silentWoodAssetStore.isTimeToBuyItem())
			{
				AlertManager.Instance.ShowAlertPurchase();
			}
			else
			{
				silentWoodAssetStore.incrementUsage();
				GameManagerScript.Instance.LoadSettingsView(gameObject);
			}
			break;
		}
		case 16:
			// Prevents starting a second save while the map save is still running.
			if (!MapManager.Instance.isSaving)
			{
				StartCoroutine(SaveEveryThing());
			}
			break;
		case 2:
			// One-off buildings (cart, trade post, tannery, lodge, smokehouse, workshop,
			// steelworks, armoury) refuse a second build once their built event is done.
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.CART_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_CARTS), false);
			}
			else
			{
				// Passes the item name, the supply cost per supply type, a list holding the
				// matching built event, and a message string.
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_CART), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						10
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.CART_BUILT }, GS(LanguageManager.StringKey.BP_RICKETY_CART_IS_FASTER));
			}
			break;
		case 3:
			// Traps are capped at 30. Wood cost rises 5 per existing trap: with 4 traps it is 10 +
			// 20 = 30.
			if (WorkForceManager.Instance.TotalTrapCount() >= 30)
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_TRAPS), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_TRAP), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						10 + WorkForceManager.Instance.TotalTrapCount() * 5
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.TRAPS_BUILT }, GS(LanguageManager.StringKey.BP_MORE_TRAPS_MORE_CREATURES));
			}
			break;
		case 4:
			// Huts are capped at 20. Wood cost is 80 plus 60 per existing hut: with 3 huts it is
			// 80 + 180 = 260.
			if (WorkForceManager.Instance.TotalHutCount() >= 20)
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_HUTS), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_HUT), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						80 + WorkForceManager.Instance.TotalHutCount() * 60
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.HUT_BUILT }, GS(LanguageManager.StringKey.BP_MORE_HUTS_WORD_AROUND));
			}
			break;
		case 5:
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.TRADING_POST_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_TRADE_POST), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_TRADEPOST), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						300
					},
					{
						SupplyManager.SUPPLY.FUR,
						100
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.TRADING_POST_BUILT }, GS(LanguageManager.StringKey.BP_PLACE_TO_SETUP_SHOP));
			}
			break;
		case 6:
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.TANNERY_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_TANNERY), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_TANNERY), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						500
					},
					{
						SupplyManager.SUPPLY.FUR,
						50
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.TANNERY_BUILT }, GS(LanguageManager.StringKey.BP_TANNERY_AT_EDGE));
			}
			break;
		case 7:
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.LODGE_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_CAMPS), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_CAMP), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						100
					},
					{
						SupplyManager.SUPPLY.FUR,
						10
					},
					{
						SupplyManager.SUPPLY.MEAT,
						5
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.LODGE_BUILT }, GS(LanguageManager.StringKey.BP_CAMP_STANDS_WAYOUT));
			}
			break;
		case 8:
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.SMOKEHOUSE_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_SMOKEHOUSE), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_SMOKEHOUSE), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						600
					},
					{
						SupplyManager.SUPPLY.MEAT,
						50
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.SMOKEHOUSE_BUILT }, GS(LanguageManager.StringKey.BP_SMOKEHOUSE_BUILT));
			}
			break;
		case 9:
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.WORKSHOP_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_WORKSHOP), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_WORKSHOP), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						400
					},
					{
						SupplyManager.SUPPLY.FUR,
						25
					},
					{
						SupplyManager.SUPPLY.SCALE,
						10
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.WORKSHOP_BUILT }, GS(LanguageManager.StringKey.BP_WORKSHOP_READY));
			}
			break;
		case 10:
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.STEELWORKS_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_STEELWORKS), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_STEELWORKS), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						800
					},
					{
						SupplyManager.SUPPLY.IRON,
						100
					},
					{
						SupplyManager.SUPPLY.COAL,
						100
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.STEELWORKS_BUILT }, GS(LanguageManager.StringKey.BP_STEELWORK_BUILT_DARK_HAZE));
			}
			break;
		case 11:
			if (EventManager.Instance.IsEventDone(EventManager.DREVENT.ARMOURY_BUILT))
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.BP_NO_MORE_ARMOURY), false);
			}
			else
			{
				SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.BP_ARMOURY), new Dictionary<SupplyManager.SUPPLY, int>
				{
					{
						SupplyManager.SUPPLY.WOOD,
						1600
					},
					{
						SupplyManager.SUPPLY.STEEL,
						100
					},
					{
						SupplyManager.SUPPLY.SULPHER,
						50
					}
				}, new List<EventManager.DREVENT> { EventManager.DREVENT.ARMOURY_BUILT }, GS(LanguageManager.StringKey.BP_ARMOURY_DONE));
			}
			break;
		default:
			// Ids with no case here are only logged.
			Debug.Log("Unknow button Tapped in Builder View" + num);
			break;
		}
	}

	public override void NewNotificationRecieved()
	{
		// Does nothing when the manager, its list or the list's entries are missing. Otherwise it
		// reads only the first entry.
		if (!(NotificationManager.Instance == null) && !(NotificationManager.Instance.notifications == null) && NotificationManager.Instance.notifications.Count != 0)
		{
			SerializableDictionary<string, object> notificationData = NotificationManager.Instance.notifications[0];
			bool isAnimated = (bool)notificationData["isAnimated"];
			bool isUsed = (bool)notificationData["isUsed"];
			// The entry is marked used before the checks, so a later call will not show it as new.
			// The isUsed value read above still decides this call.
			notificationData["isUsed"] = true;
			// When the entry was already used, the label is cleared but currentFullLine keeps its
			// old text, so OnGUI types the previous message out again.
			currentLine = string.Empty;
			if (isAnimated && !isUsed)
			{
				// Animated entries start empty and are typed out by OnGUI.
				currentFullLine = (string)notificationData["notification"];
				currentLine = string.Empty;
			}
			else if (!isUsed)
			{
				// Non-animated entries are shown in full at once, though Start clears currentLine
				// straight after its own call.
				currentFullLine = (string)notificationData["notification"];
				currentLine = currentFullLine;
			}
		}
	}

	private void OnDisable()
	{
		// Pairs with the Attach call in Start, so the manager stops calling this view once it is
		// disabled.
		NotificationManager.Instance.Detach(this);
	}
}
