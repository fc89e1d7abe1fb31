/*
 * Builds and runs a worker-management screen: Start lays out a back button, cart and trap progress
 * buttons, three GUI label rectangles and a two-column grid of nine worker steppers plus a farm
 * button, with every stepper and the farm button hidden at first. Update reveals each stepper once
 * its EventManager event is done and refreshes counts from WorkForceManager every frame. Taps come
 * back through StepperButtonTapped, where ids 1–9 add or remove workers, and ReactToButtonTap,
 * where 1 is back, 2 the cart, 3 the traps and 10 the farm. A cart notification sets
 * isCartNotificationIsShown and hides the cart and trap buttons until its showEndedDelegate calls
 * NotificationHidden, and OnGUI draws the population, trap and gatherer text.
 */
using UnityEngine;

public class SilentForestViewScript : BaseViewScript
{
	// GUI Rects for custom style
	Rect mainInfoRect;
	/// <summary>
	/// Label rectangles are in GUI coordinates, where y grows downward, which is why Start
	/// subtracts screen-space y values from Screen.height; they are computed once in Start and read
	/// by OnGUI every frame.
	/// </summary>
	Rect subInfoRect;
	Rect idleNotificationRect;
	
	// StepperScript size
	float heightOfAStepper;
	/// <summary>
	/// Target stepper size in pixels, set in Start before any stepper is generated; GenerateStepper
	/// divides these by the prefab's measured pixel size to get its scale.
	/// </summary>
	float widthOfAStepper;

	/// <summary>
	/// Gap between stepper rows in pixels, a fifth of paddingInPixels; the world-space placement in
	/// AddStepper uses the same 0.2 factor on padding.
	/// </summary>
	float paddingStepper;
	
	/// <summary>
	/// Sizes the grid as 16 / 2 = 8 rows of two cells (integer division); Start fills only ten
	/// cells, nine steppers and the farm button.
	/// </summary>
	int maxNumOfSteppers = 16;
	
	/// <summary>
	/// World-space size of the most recently generated stepper, overwritten by every
	/// GenerateStepper call and read right after it for placement.
	/// </summary>
	Vector3 stepperSize;
	
	/// <summary>
	/// True from ShowCartNotification until NotificationHidden; while set, Update keeps the trap
	/// button hidden and OnGUI skips the main info label.
	/// </summary>
	bool isCartNotificationIsShown = false;
	
	/// <summary>
	/// The cart button uses id 2 and the trap button id 3, which are the keys ReactToButtonTap
	/// switches on.
	/// </summary>
	ProgressButtonScript cartButtonScript;
	ProgressButtonScript trapButtonScript;
	
	StepperScript hunterScript, trapperScript, tannerScript, charcutierScript, ironMinerScript, coalMinerScript, steelWorkerScript, sulpherMinerScript, armourerScript;
	
	ButtonScript farmButton;
	
	bool lastGlishToShow;
	
	/// <summary>
	/// Starts at -1 so the first increment gives grid cell 0; each AddStepper or AddFarmButton call
	/// takes the next cell in call order.
	/// </summary>
	int lastPlacedStepperId = -1;
	
	float glichTime = 1f;
	
    // Use this for initialization
    public override void Start()
	{
        base.Start();		
		
		// Back Button Create
		PlaceBackButton(1);
		
		// Cart Progress Button
		PlaceCartProgressButton();

		// Trap Progress Button
		PlaceTrapProgressButton();
		
		// For some Styles
		float screenTop = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + deviceHeightInPixels / 2;
		// Horizontal screen position of the camera centre; the rectangles below are offset from it
		// by half the device width.
		float centerX = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x;
		
		// Calculations for GUILabel info
		mainInfoRect = new Rect(centerX + paddingInPixels, Screen.height - ((screenTop - ((2.5f) * paddingInPixels + buttonHeightInPixels))), deviceWidthInPixels / 2 - 2 * paddingInPixels, 2 * buttonHeightInPixels + 0 * buttonHeightInPixels - paddingInPixels);
		// Each rectangle's top is the screen-space top minus an offset, flipped by Screen.height:
		// the main label starts 2.5 paddings plus one button height down in the right half, and
		// this one 2.5 paddings plus three button heights down across the full width. The
		// zero-times terms add nothing to the heights.
		subInfoRect = new Rect(centerX - deviceWidthInPixels / 2 + paddingInPixels, Screen.height - ((screenTop - ((2.5f) * paddingInPixels + buttonHeightInPixels * 3))), deviceWidthInPixels - 2 * paddingInPixels, buttonHeightInPixels + 0 * buttonHeightInPixels);
		// The idle notification band starts four paddings plus eight button heights below the top
		// and is two button heights tall.
		idleNotificationRect = new Rect(centerX - deviceWidthInPixels / 2 + paddingInPixels, Screen.height - ((screenTop - ((4.0f) * paddingInPixels + buttonHeightInPixels * 8))), deviceWidthInPixels - 2 * paddingInPixels, 2 * buttonHeightInPixels + 0 * buttonHeightInPixels);
		
		// Calculations for StepperScript
		
		// Y coordinate where the subInfo GUILabel ends.
		float buttomY = subInfoRect.y + subInfoRect.height;
		
		// Y coordinate top.
		float topY = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + deviceHeightInPixels / 2;
		
		// The available height is the absolute gap between the label's bottom edge and the top
		// value, shared out among the rows below.
		float stepperColAvailableHeight = Mathf.Abs(topY - buttomY);
		
		paddingStepper = paddingInPixels * 0.2f;
		
		// For example, 800 px available and paddingInPixels 20 give paddingStepper 4 and (800 - 8
		// * 4 - 20) / 8 = 93.5 px per stepper.
		heightOfAStepper = (stepperColAvailableHeight - maxNumOfSteppers / 2 * paddingStepper - paddingInPixels) / (maxNumOfSteppers / 2);
		
		// Three paddings (left, middle, right) are taken from the width before halving, so 640 px
		// wide with padding 20 gives (640 - 60) / 2 = 290 px per stepper.
		widthOfAStepper = (deviceWidthInPixels - 3 * paddingInPixels) / 2;
		
		// To start with the trap button should not be shown.
		trapButtonScript.isVisible = false;

		// Steppers are added here in this particular order.
		hunterScript = AddStepper("hunter", 1);
		// The id given to AddStepper is the key StepperButtonTapped switches on, while the grid
		// cell comes from call order: hunter takes cell 0 on the left, trapper cell 1 on the
		// right, and so on.
		trapperScript = AddStepper("trapper", 2);
		tannerScript = AddStepper("tanner", 3);
		charcutierScript = AddStepper("charcutier", 4);
		ironMinerScript = AddStepper("iron miner", 5);
		coalMinerScript = AddStepper("coal miner", 6);
		steelWorkerScript = AddStepper("steel worker", 7);
		sulpherMinerScript = AddStepper("sulpher miner", 8);
		armourerScript = AddStepper("armourer", 9);
		
		// Add Farm Button
		AddFarmButton();
		
		// To start with unlocked steppers should not be shown.
		hunterScript.isVisible = false;
		// Update sets each of these back to true once its event is done; farmButton is assigned in
		// AddFarmButton, so that call has to come before this line.
		trapperScript.isVisible = false;
		tannerScript.isVisible = false;
		charcutierScript.isVisible = false;
		ironMinerScript.isVisible = false;
		coalMinerScript.isVisible = false;
		steelWorkerScript.isVisible = false;
		sulpherMinerScript.isVisible = false;
		armourerScript.isVisible = false;
		farmButton.isVisible = false;
		
		GameManagerScript.Instance.buttonTitleSilentForestNew = false;
	}
	
	/// <summary>
	/// Instantiates the button background prefab, measures its on-screen pixel size from the
	/// renderer bounds, and sets localScale to target size over measured size, e.g. 290 / 100 = 2.9
	/// on x.
	/// </summary>
	Transform GenerateStepper()
	{
		Transform stepperTransform = Instantiate(buttonBGPrefab) as Transform;
		
		// Calculate the size of the prefab and resize to required size.
		Vector3 size = Camera.main.WorldToScreenPoint(stepperTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(stepperTransform.renderer.bounds.min);
		Vector3 newScale = stepperTransform.localScale;
		newScale.x = widthOfAStepper/size.x;
		newScale.y = heightOfAStepper/size.y;
		stepperTransform.localScale = newScale;

		// From this point renderer.bounds does reflect the new scale.
		stepperSize = stepperTransform.renderer.bounds.max - stepperTransform.renderer.bounds.min;
		
		// Parenting to this view's object keeps the stepper in its hierarchy.
		stepperTransform.parent = gameObject.transform;
		return stepperTransform;
	}

	StepperScript AddStepper(string title, int id)
	{
		lastPlacedStepperId ++;
		int position = lastPlacedStepperId;

		Transform stepperTransform = GenerateStepper();

		// Row is position / 2 (integer). For cell 3, row 1: y = -2 * padding - 4.5 * buttonSize.y
		// - 1.5 * stepperSize.y - 2 * 0.2 * padding, so row centres step by one stepper height
		// plus 0.2 padding below the button area.
		float y = -2 * padding - 4.5f * buttonSize.y - stepperSize.y * ( (position / 2 + 1) - 0.5f) - (position / 2 + 1) * padding * 0.2f;
		
		// Column is position % 2; this gives the centre x, either padding + 0.5 width for the left
		// column or 2 * padding + 1.5 width for the right.
		stepperTransform.position = topLeft + new Vector3((1 + position % 2) * padding + (position % 2 + 0.5f) * stepperSize.x, y, 0);

		// Add StepperScript
		return AddStepperScript(stepperTransform, title, id);
	}
	
	/// <summary>
	/// Uses the same grid arithmetic as AddStepper; called after the nine steppers, it takes cell
	/// 9, the right column of row 4.
	/// </summary>
	private void AddFarmButton(){
		lastPlacedStepperId ++;
		int position = lastPlacedStepperId;
		Transform stepperTransform = GenerateStepper();

		float y = -2 * padding - 4.5f * buttonSize.y - stepperSize.y * ( (position / 2 + 1) - 0.5f) - (position / 2 + 1) * padding * 0.2f;
		
		stepperTransform.position = topLeft + new Vector3((1 + position % 2) * padding + (position % 2 + 0.5f) * stepperSize.x, y, 0);
		
		// Add ButtonScript
		farmButton = AddButtonScript(stepperTransform, GS(LanguageManager.StringKey.FM_FARM), 10);
	}
	
	void Update()
	{	
		//Re-set font size since localisation changes this value on button refreshes
		farmButton.fontSize = 0.035f * LanguageManager.Instance.fontSizeMultiplier;
		
		// Progress bars are refilled from the manager's percentages every frame.
		cartButtonScript.barDisplay = SilentForestManager.Instance.CartReadyPercentage();
		trapButtonScript.barDisplay = SilentForestManager.Instance.TrapReadyPercentage();

		// Cart Button Text
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.CART_BUILT))
		{
			// Before CART_BUILT the text stays as set at creation; after it the text is replaced
			// each frame.
			cartButtonScript.text = GS(LanguageManager.StringKey.SWP_CART_WOOD);
		}

		// Trap Button Text
		if(WorkForceManager.Instance.TotalTrapCount() > 0 && !isCartNotificationIsShown)
		{
			// The trap button shows only when traps exist and no cart notification is up.
			trapButtonScript.isVisible = true;
			// Uses the same 50-bait threshold that checkTraps tests to choose its bait branch.
			if(SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BAIT] >= 50)
			{
				trapButtonScript.text = GS(LanguageManager.StringKey.SWP_CHECK_BAITS);
			}
			else
			{
				trapButtonScript.text = GS(LanguageManager.StringKey.SWP_CHECK_TRAPS);
			}
		}
		else
		{
			trapButtonScript.isVisible = false;
		}

		
		// Hunter, Trapper and so on calculations for Stepper text and visibility.
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.LODGE_BUILT))
		{
			// Visibility is only ever set to true in Update, so a stepper stays shown once
			// revealed.
			hunterScript.isVisible = true;
			int hunterCount = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.HUNTER];
			// Three hunters give "3 <hunters>" on the first line and "3 <fur>, 3 <meat>" on the
			// second.
			hunterScript.text = hunterCount + " " + GS(LanguageManager.StringKey.SWP_HUNTERS) + "\n" + hunterCount + " " + GS(LanguageManager.StringKey.SWP_FUR) + ", " + hunterCount + " " + GS(LanguageManager.StringKey.SWP_MEAT);

			trapperScript.isVisible = true;
			int trapperCount = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.TRAPPER];
			trapperScript.text = trapperCount + " " + GS(LanguageManager.StringKey.SWP_TRAPPERS) + "\n" + trapperCount + " " + GS(LanguageManager.StringKey.SWP_BAIT);
		}
		

		// Tanner
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.TANNERY_BUILT))
		{
			tannerScript.isVisible = true;
			int value = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.TANNER];
			tannerScript.text = value + " " + GS(LanguageManager.StringKey.SWP_TANNERS) + "\n" + value + " " + GS(LanguageManager.StringKey.SWP_LEATHER);
		}

		// Charcutier
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.SMOKEHOUSE_BUILT))
		{
			charcutierScript.isVisible = true;
			int value = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.CHARCUITER];
			charcutierScript.text = value + " " + GS(LanguageManager.StringKey.SWP_CUITS) + "\n" + value + " " + GS(LanguageManager.StringKey.SWP_CURED_MEAT);	
		}

		// Iron Miner
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.IRON_MINE_CAPTURED))
		{
			ironMinerScript.isVisible = true;
			int value = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.IRON_MINER];
			ironMinerScript.text = value + " " + GS(LanguageManager.StringKey.SWP_IRON_MINERS) + "\n" + value + " " + GS(LanguageManager.StringKey.SWP_IRON);
		}
		
		// Coal Miner
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.COAL_MINE_CAPTURED))
		{
			coalMinerScript.isVisible = true;
			int value = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.COAL_MINER];
			coalMinerScript.text = value + " " + GS(LanguageManager.StringKey.SWP_COAL_MINERS) + "\n" + value + " " + GS(LanguageManager.StringKey.SWP_COAL);
		}
		
		// Steel Worker
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.STEELWORKS_BUILT))
		{
			steelWorkerScript.isVisible = true;
			int value = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.STEEL_WORKER];
			steelWorkerScript.text = value + " " + GS(LanguageManager.StringKey.SWP_STEEL_WORKERS) + "\n" + value + " " + GS(LanguageManager.StringKey.SWP_STEEL);
		}
		
		// Sulpher Miner
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.SULPHER_MINE_CAPTURED))
		{
			sulpherMinerScript.isVisible = true;
			int value = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.SULPHER_MINER];
			sulpherMinerScript.text = value + " " + GS(LanguageManager.StringKey.SWP_SULPHER_MINERS) + "\n" + value + " " + GS(LanguageManager.StringKey.SWP_SULPHER);
		}

		// Armourer
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.ARMOURY_BUILT))
		{
			armourerScript.isVisible = true;
			int value = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.ARMOURER];
			armourerScript.text = value + " " + GS(LanguageManager.StringKey.SWP_ARMOURERS) + "\n" + value + " " + GS(LanguageManager.StringKey.SWP_BULLET);
		}
		
		//farmer
		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.WISE_FARMER_ADVISE)){
			// The farm button only needs the event; it shows no count.
			farmButton.isVisible = true;
		}
	}

	// Cart Progress Button
	void PlaceCartProgressButton()
	{		
		Transform buttonBGTransform = PlaceButton();
		cartButtonScript = AddProgressButtonScript(buttonBGTransform, GS(LanguageManager.StringKey.SWP_CARRY_WOOD), 2);			
		// The cart button is centred 1.5 button heights down in the left column; the trap button
		// below sits one button height lower.
		buttonBGTransform.transform.position = topLeft + new Vector3(padding + 0.5f * buttonSize.x, -2 * padding - 1.5f * buttonSize.y, 0); 
	}
	
	// Trap Progress Button
	void PlaceTrapProgressButton()
	{		
		Transform buttonBGTransform = PlaceButton();
		// This literal text is replaced by Update whenever the button is shown.
		trapButtonScript = AddProgressButtonScript(buttonBGTransform, "trap", 3);
		buttonBGTransform.transform.position = topLeft + new Vector3(padding + 0.5f * buttonSize.x, -2 * padding - 2.5f * buttonSize.y, 0); 		
	}
	
	// Delegate Method
    public override void StepperButtonTapped(int num, bool isPlus)
    {
        // num is the id passed to AddStepper; each case maps one id to one worker type, with
        // isPlus choosing increase or reduce, and unknown ids are ignored.
        switch (num)
        {
			// Hunter StepperScript
			case 1:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.HUNTER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.HUNTER);
				}
				break;
				
			// Trapper StepperScript
			case 2:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.TRAPPER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.TRAPPER);
				}
				break;
				
			// Tanner StepperScript
			case 3:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.TANNER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.TANNER);
				}
				break;
		
			// Charcutier StepperScript
			case 4:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.CHARCUITER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.CHARCUITER);
				}
				break;
				
			// Iron Miner StepperScript
			case 5:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.IRON_MINER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.IRON_MINER);
				}
				break;
				
			// Coal Miner StepperScript
			case 6:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.COAL_MINER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.COAL_MINER);
				}
				break;

			// Steel Worker StepperScript
			case 7:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.STEEL_WORKER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.STEEL_WORKER);
				}
				break;
				
			// Sulpher StepperScript
			case 8:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.SULPHER_MINER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.SULPHER_MINER);
				}
				break;
				
			// Armourer StepperScript
			case 9:
				if(isPlus)
				{
					WorkForceManager.Instance.IncreaseWorker(WorkForceManager.WORKER.ARMOURER);
				}
				else
				{
					WorkForceManager.Instance.ReduceWorker(WorkForceManager.WORKER.ARMOURER);
				}
				break;
			
            default:
                break;
        }
    }
	
    // Delegate Method
    public override void ReactToButtonTap(int num)
    {
        switch (num)
        {
            case 1:
				// Id 1 is the back button placed in Start.
				GameManagerScript.Instance.LoadMainView(gameObject);
                break;
			
			case 2:
				// The cart reward is granted only when TakeCart reports success.
				if(SilentForestManager.Instance.TakeCart())
				{
					if(!EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_WOOD_IS_BROUGHT))
					{
						EventManager.Instance.SetFirstWoodReturn();
					}
					
					// A null result means nothing was queued; otherwise the text is read from the
					// "notification" key.
					SerializableDictionary<string, object> notificationData = NotificationManager.Instance.UnloadSilentForestNotification();
					if(notificationData != null)
					{
						ShowCartNotification(notificationData["notification"] as string);
					}
					
					SerializableDictionary<SupplyManager.SUPPLY, int> woodToAdd = new SerializableDictionary<SupplyManager.SUPPLY, int>();
					
					// Tested after unloading, so while more notifications remain the cart refills
					// in 2 with 3 wood; otherwise it takes 15, and the yield is 18 with a cart or
					// 10 without, doubled to 36 or 20 with power workers.
					if(NotificationManager.Instance.silentForestNotifications.Count > 0)
					{
						SilentForestManager.Instance.fullTimeCart = 2f;
						woodToAdd[SupplyManager.SUPPLY.WOOD] = 3;
					}
					else
					{
						SilentForestManager.Instance.fullTimeCart = 15f;
						// The else branches reassign the value already set, so the only net change
						// in each pair is the doubling.
						if(EventManager.Instance.IsEventDone(EventManager.DREVENT.CART_BUILT))
						{
							woodToAdd[SupplyManager.SUPPLY.WOOD] = 18;
							if(WorkForceManager.Instance.IsPowerWorkers())
							{
								woodToAdd[SupplyManager.SUPPLY.WOOD] = 36;
							}
							else
							{
								woodToAdd[SupplyManager.SUPPLY.WOOD] = 18;
							}
						}
						else
						{
							woodToAdd[SupplyManager.SUPPLY.WOOD] = 10;
							if(WorkForceManager.Instance.IsPowerWorkers())
							{
								woodToAdd[SupplyManager.SUPPLY.WOOD] = 20;
							}
							else
							{
								woodToAdd[SupplyManager.SUPPLY.WOOD] = 10;
							}
						} 
					}
					SupplyManager.Instance.AddToStock(woodToAdd, true);
					
				}
				break;

				case 3:
					// checkTraps runs only when TakeTraps succeeds.
					if(SilentForestManager.Instance.TakeTraps())
					{
						checkTraps();
					}
					break;
					
				case 10:
					// Id 10 is the farm button from AddFarmButton.
					GameManagerScript.Instance.LoadFarmView(gameObject);
					break;
				
			default:
				break;
				
        }
    }
	
	void OnGUI()
	{
		// One shared style is used for every label: black text when the fire is full, white
		// otherwise.
		style.normal.textColor = (FireManager.Instance.IsFullFire())?Color.black:Color.white;
		
		if(!isCartNotificationIsShown)
		{
			string notificationMessage = string.Empty;
			
			if(WorkForceManager.Instance.TotalHutCount() > 0)
			{
				// Capacity is four per hut, so 12 workers and 5 huts show 12, the slash string,
				// then 20.
				notificationMessage += GS(LanguageManager.StringKey.SWP_POPULATION) + " " + WorkForceManager.Instance.TotalWorkForce() + SupplyManager.SlashString() + WorkForceManager.Instance.TotalHutCount() * 4;
			}
			
			if(WorkForceManager.Instance.TotalTrapCount() > 0)
			{
				if(SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BAIT] >= 50)
				{
					// Bait shown is capped at 1000, so 1500 bait reads as 1000 of 1000; below 50
					// bait the line shows traps out of 30 instead.
					notificationMessage += "\n" + GS(LanguageManager.StringKey.SWP_BAITS) + " " + Mathf.Min(SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BAIT], 1000) + SupplyManager.SlashString() + "1000";
				}
				else
				{
					notificationMessage += "\n" + GS(LanguageManager.StringKey.SWP_TRAPS) + " " + WorkForceManager.Instance.TotalTrapCount() + SupplyManager.SlashString() + "30";
				}
			}
			
			if(WorkForceManager.Instance.TotalHutCount() > 0)
			{
				notificationMessage += "\n" + GS(LanguageManager.StringKey.SWP_HUTS) + " " + WorkForceManager.Instance.TotalHutCount() + SupplyManager.SlashString() + "20";
			}
			
			GUI.Label(mainInfoRect, notificationMessage, style);
		}
		
		
		int gathererCount = WorkForceManager.Instance.workforce[WorkForceManager.WORKER.GATHERER];
		if(gathererCount > 0)
		{
			// The stated interval is 6 with power workers and 10 otherwise.
			GUI.Label(subInfoRect, gathererCount + " " + GS(LanguageManager.StringKey.SWP_WC_WILL_BRING) + "\n" 
				+ gathererCount +" "
				+ GS(LanguageManager.StringKey.SWP_EVERY) 
				+ " "
				+ ((WorkForceManager.Instance.IsPowerWorkers())?"6":"10")
				+ " "
				+ GS(LanguageManager.StringKey.SWP_TICKS), style);
		}
		
		// Drawn every frame, even while a cart notification is up.
		GUI.Label(idleNotificationRect, WorkForceManager.Instance.idleNotification, style);
	}
	
	/// <summary>
	/// Hides both progress buttons, then creates a notification sized to the full width minus
	/// padding and two button heights tall, using the same measure-then-scale method as
	/// GenerateStepper.
	/// </summary>
	void ShowCartNotification(string notification)
	{
		isCartNotificationIsShown = true;
		cartButtonScript.isVisible = false;
		trapButtonScript.isVisible = false;
		
		Transform cartNotificationPrefabTransform = Instantiate(GameManagerScript.Instance.cartNotificationPrefab) as Transform;
		
		// Calculate the size of the prefab and resize to required size.
		Vector3 size = Camera.main.WorldToScreenPoint(cartNotificationPrefabTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(cartNotificationPrefabTransform.renderer.bounds.min);
		Vector3 newScale = cartNotificationPrefabTransform.localScale;
		float tempX = deviceWidthInPixels - 2 * paddingInPixels;
		float tempY = buttonHeightInPixels * 2;
		newScale.x = tempX/size.x;
		newScale.y = tempY/size.y;
		cartNotificationPrefabTransform.localScale = newScale;

		// Its centre is two button heights down, midway between the cart (1.5) and trap (2.5)
		// button centres, so it covers the band both buttons use.
		cartNotificationPrefabTransform.position = topLeft + new Vector3(deviceWidth / 2, -2 * padding - 2 * buttonSize.y, 0);
		cartNotificationPrefabTransform.parent = transform;
		
		CartNotifictionScript cartNotificationScript = cartNotificationPrefabTransform.gameObject.GetComponent<CartNotifictionScript>();
			cartNotificationScript.text = notification;
			
		// The notification script calls NotificationHidden when it ends, which restores the
		// buttons.
		cartNotificationScript.showEndedDelegate = NotificationHidden;
	}
	
	void NotificationHidden()
	{
		// The cart button always returns; the trap button follows the same trap-count rule Update
		// uses.
		cartButtonScript.isVisible = true;
		if(WorkForceManager.Instance.TotalTrapCount() > 0)
		{
			trapButtonScript.isVisible = true;
		}
		else
		{
			trapButtonScript.isVisible = false;
		}
		
		isCartNotificationIsShown = false;
	}
	
	void checkTraps()
	{
		// With no workforce, power workers and a trading post built, the bait branch runs even
		// with fewer than 50 bait.
		bool dangerousForestWorked = WorkForceManager.Instance.TotalWorkForce() == 0 && WorkForceManager.Instance.IsPowerWorkers() && EventManager.Instance.IsEventDone(EventManager.DREVENT.TRADING_POST_BUILT);
		
		if(SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BAIT] >= 50 || dangerousForestWorked)
		{	
			
			
			// available is bait capped at 1000 or five per trap, whichever is larger: 300 bait and
			// 20 traps give max(300, 100) = 300.
			int available = Mathf.Max(Mathf.Min(1000, SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BAIT]), WorkForceManager.Instance.TotalTrapCount() * 5);
			
			// Int Random.Range excludes its max, so for available 300 fur lies in [90, 210), meat
			// in [50, 150), scale in [10, 50), teeth in [3, 27) and cloth in [1, 5).
			int fur = Mathf.Max(1, Random.Range(available / 2 - available / 5, available / 2 + available / 5));
			int meat = Mathf.Max(1, Random.Range(available / 3 - available / 6, available / 3 + available / 6));
			
			int scale = Mathf.Max(0, Random.Range(available / 10 - available / 15, available / 10 + available / 15));
			
			int teeth = Mathf.Max(1, Random.Range(available / 20 - available/25, available/20 + available/25));
			
			int cloth = Mathf.Max(0, Random.Range(available/100 - available/150, available/100 + available/150));
			
			// Only a roll of 3 out of 0–3 passes, so a jewel comes one time in four, and only
			// above 50.
			int jewels = (available > 50 && Random.Range(0, 4) > 2)?1:0;

			int required = fur + meat + scale + teeth + cloth + jewels;
			
			// Any shortfall goes to meat, scale or cloth, chosen by a 0–2 roll; rolls that meet or
			// exceed available are kept as rolled.
			if(required < available)
			{
				int offset = Random.Range(0, 3);
				if(offset == 0)
					meat += available - required;
				else if(offset == 1)
				{
					scale += available - required;
				}
				else
				{
					cloth += available - required;
				}
			}
			
			SerializableDictionary<SupplyManager.SUPPLY, int> costDict = new SerializableDictionary<SupplyManager.SUPPLY, int>();
			SerializableDictionary<SupplyManager.SUPPLY, int> pelletsDict = new SerializableDictionary<SupplyManager.SUPPLY, int>();
			
			// The full available amount is charged as bait in one exchange with the rolled goods.
			costDict[SupplyManager.SUPPLY.BAIT] = available;
			
			pelletsDict[SupplyManager.SUPPLY.FUR] = fur;
			pelletsDict[SupplyManager.SUPPLY.MEAT] = meat;
			pelletsDict[SupplyManager.SUPPLY.SCALE] = scale;
			pelletsDict[SupplyManager.SUPPLY.TEETH] = teeth;
			pelletsDict[SupplyManager.SUPPLY.CLOTH] = cloth;
			pelletsDict[SupplyManager.SUPPLY.JEWEL] = jewels;
			
			SupplyManager.Instance.ExchangeStock(costDict, pelletsDict, true);
		}
		else
		{
			// Without enough bait the yield scales with trap count and costs nothing: for 20 traps
			// fur and meat lie in [10, 20) and scale in [4, 10).
			int available = WorkForceManager.Instance.TotalTrapCount();
			int fur = Mathf.Max(1, Random.Range(available / 2, available));
			int meat = Mathf.Max(1, Random.Range(available / 2, available));
			int scale = Mathf.Max(0, Random.Range(available / 5, available / 2));
			int teeth = Mathf.Max(1, Random.Range(0, available / 8));
			// Rolls from -10 to 1 clamped at 0 give one cloth one time in twelve.
			int cloth = Mathf.Max(0, Random.Range(-10, 2));
			
			SerializableDictionary<SupplyManager.SUPPLY, int> pelletsDict = new SerializableDictionary<SupplyManager.SUPPLY, int>();
			pelletsDict[SupplyManager.SUPPLY.FUR] = fur;
			pelletsDict[SupplyManager.SUPPLY.MEAT] = meat;
			pelletsDict[SupplyManager.SUPPLY.SCALE] = scale;
			pelletsDict[SupplyManager.SUPPLY.TEETH] = teeth;
			pelletsDict[SupplyManager.SUPPLY.CLOTH] = cloth;
			
			// This branch grants no jewels and takes no bait.
			SupplyManager.Instance.AddToStock(pelletsDict, true);
		}
	}
}
