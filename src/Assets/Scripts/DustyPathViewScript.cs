/*
 * Builds the screen where the player packs supplies for the dusty path and embarks. It shows one
 * plus/minus stepper per supply, reports carry weight against the capacity of the best container
 * bought, and shows the water and armour gear. Counts, weights and unlock checks come from
 * DustyPathManager and EventManager every frame in Update, and CaluclateCarriage rebuilds the
 * status text. initialiseButtons must size the stepper grid before any AddStepper call, because
 * GenerateStepper scales each stepper from those sizes. OnGUI shows either the gear summary or the
 * latest notification, switched by a two-second timer.
 */
using UnityEngine;

public class DustyPathViewScript : BuilderViewScript {

	/// <summary>
	/// Pixel height of one stepper cell, set in initialiseButtons so that nine rows fill the space
	/// below the buttons.
	/// </summary>
	private float heightOfAStepper;
	private float widthOfAStepper;
	private float paddingStepper;
	/// <summary>
	/// World-space size of the most recently generated stepper. AddStepper reads it to place each
	/// stepper, so GenerateStepper has to run first.
	/// </summary>
	private Vector3 stepperSize;
	/// <summary>
	/// Zero-based slot of the last stepper placed. AddStepper increments it before use, so the
	/// first stepper gets slot 0.
	/// </summary>
	private int lastPlacedStepperId = -1;
	/// <summary>
	/// Grid capacity. Halved with integer division, this gives nine rows of two columns.
	/// </summary>
	private int maxNumOfSteppers = 18;
	
	private StepperScript curedMeatStepper;
	private StepperScript boneSpearStepper;
	private StepperScript torchStepper;
	private StepperScript ironSwordStepper;
	private StepperScript steelSwordStepper;
	private StepperScript rifleStepper;
	private StepperScript bulletStepper;
	private StepperScript carbineStepper;
	private StepperScript batteryStepper;
	private StepperScript grenadeStepper;
	private StepperScript bolasStepper;
	private StepperScript katanaStepper;
	private StepperScript jewelryStepper;
	private StepperScript cannonStepper;
	private StepperScript cannonBallStepper;
	
	private ProgressButtonScript embarkScript;
	private string carryString;
	private string waterString;
	private string armourString;
	
	private ButtonScript starShipButton;
	private ButtonScript perksViewButton;

	/// <summary>
	/// Seconds since the last bad notification. While it is below fullTimeNewNot, OnGUI shows the
	/// notification instead of the gear summary. Starting at full means the summary shows first.
	/// </summary>
	private float timeElapsedNewNot = 2.0f;
	private float fullTimeNewNot = 2.0f;
	private SilentWoodAssetStore store;
	
	public override void Start()
	{
		base.Start();
		// The font size follows screen width. For example, a 1000-pixel-wide screen with a
		// multiplier of 1 gives 45.
		style.fontSize = (int)(0.045f * Screen.width * LanguageManager.Instance.fontSizeMultiplier);
		store = new SilentWoodAssetStore();
	}
	
	public override void initialiseButtons()
	{
		PlaceEmbarkProgressButton();
		PlaceViewPerksButton();
		PlaceStarShipButton();
		style.normal.textColor = Color.grey;
		perksViewButton.isVisible = false;
		starShipButton.isVisible = false;
		
		// The left edge and top edge of this view in screen pixels, found from the camera centre
		// plus or minus half the device size.
		float leftX = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - deviceWidthInPixels / 2;
		float topY = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + deviceHeightInPixels / 2;
		// GUI rectangles measure y downward from the top of the screen, so the screen-space y is
		// flipped with Screen.height. The label starts three paddings and two button heights below
		// the view's top and is two button heights tall.
		notificationRect = new Rect(leftX + paddingInPixels, Screen.height - (topY - (3 * paddingInPixels + 2 * buttonHeightInPixels)),
			deviceWidthInPixels - 2 * paddingInPixels, 2 * buttonHeightInPixels);

		// The stepper area starts below three button rows and four paddings. It runs to the
		// opposite edge of the view, and Abs keeps the height positive whichever way round the two
		// values fall.
		float topLeftY = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y - deviceHeightInPixels / 2 +
			3 * buttonHeightInPixels + 4 * paddingInPixels;
		float bottomLeftY = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + deviceHeightInPixels / 2;
		
		float stepperViewMaxHeight = Mathf.Abs(bottomLeftY - topLeftY);
		paddingStepper = paddingInPixels * 0.2f;
		// With 18 steppers, maxNumOfSteppers / 2 is 9. Each row therefore gets one ninth of the
		// height that is left after nine small gaps and one full padding.
		heightOfAStepper = (stepperViewMaxHeight - maxNumOfSteppers / 2 * paddingStepper - paddingInPixels) / (maxNumOfSteppers / 2);
		// Two columns share the width, with a padding at the left, between the columns and at the
		// right.
		widthOfAStepper = (deviceWidthInPixels - 3 * paddingInPixels) / 2 ;
		
		// Grid slots follow the order of these calls, not the id. The id is what
		// StepperButtonTapped receives. So jewellery, id 13, takes the last slot after the cannon
		// and cannon-ball steppers.
		curedMeatStepper = AddStepper(string.Empty, 1);
		boneSpearStepper = AddStepper(string.Empty, 2);
		torchStepper = AddStepper(string.Empty, 3);
		ironSwordStepper = AddStepper(string.Empty, 4);
		steelSwordStepper = AddStepper(string.Empty, 5);
		rifleStepper = AddStepper(string.Empty, 6);
		bulletStepper = AddStepper(string.Empty, 7);
		carbineStepper = AddStepper(string.Empty, 8);
		batteryStepper = AddStepper(string.Empty, 9);
		grenadeStepper = AddStepper(string.Empty, 10);
		bolasStepper = AddStepper(string.Empty, 11);
		katanaStepper = AddStepper(string.Empty, 12);
		cannonStepper = AddStepper(string.Empty, 14);
		cannonBallStepper = AddStepper(string.Empty, 15);
		jewelryStepper = AddStepper(string.Empty, 13);
	
		// Every stepper starts hidden. Update shows each one once its unlocking event is done.
		curedMeatStepper.isVisible = false;
		boneSpearStepper.isVisible = false;
		torchStepper.isVisible = false;
		ironSwordStepper.isVisible = false;
		steelSwordStepper.isVisible = false;
		rifleStepper.isVisible = false;
		bulletStepper.isVisible = false;
		carbineStepper.isVisible = false;
		batteryStepper.isVisible = false;
		grenadeStepper.isVisible = false;
		bolasStepper.isVisible = false;
		katanaStepper.isVisible = false;
		jewelryStepper.isVisible = false;
		cannonStepper.isVisible = false;
		cannonBallStepper.isVisible = false;
		
		// Registers this view with DustyPathManager, then builds the status strings once so OnGUI
		// has text before the first Update.
		DustyPathManager.Instance.currentView = this;
		CaluclateCarriage();
		GameManagerScript.Instance.buttonTitleDustyPathNew = false;
	}
	
	/// <summary>
	/// Builds three status strings by taking the best item bought in each group. Capacity is 700
	/// with a convoy, 400 with a wagon, 200 with a rucksack and 100 otherwise. The carry text is
	/// the current total weight, SupplyManager's separator, then that capacity. For example, with
	/// only a rucksack and 150 weight packed, it reads as the rucksack label, 150, the separator
	/// and 200.
	/// </summary>
	private void CaluclateCarriage()
	{
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.CONVOY_BOUGHT))
		{
			carryString = GS(LanguageManager.StringKey.DP_CONVOY) + " " + DustyPathManager.Instance.TotoalWeight()
				+ SupplyManager.SlashString() + "700";
		}
		else if (EventManager.Instance.IsEventDone(EventManager.DREVENT.WAGON_BOUGHT))
		{
			carryString = GS(LanguageManager.StringKey.DP_WAGON) + " " + DustyPathManager.Instance.TotoalWeight()
				+ SupplyManager.SlashString() + "400";
		}
		else if (EventManager.Instance.IsEventDone(EventManager.DREVENT.RUCKSACK_BOUGHT))
		{
			carryString = GS(LanguageManager.StringKey.DP_RUCKSACK) + " " + DustyPathManager.Instance.TotoalWeight()
				+ SupplyManager.SlashString() + "200";
		}
		else
		{
			carryString = GS(LanguageManager.StringKey.DP_BAG) + " " + DustyPathManager.Instance.TotoalWeight()
				+ SupplyManager.SlashString() + "100";
		}
		
		// The water container follows the same order, with the tank checked first and the flask as
		// the fallback.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.WATER_TANK_BOUGHT))
		{
			waterString = GS(LanguageManager.StringKey.DP_WATER_TANK);
		}
		else if (EventManager.Instance.IsEventDone(EventManager.DREVENT.CASK_BOUGHT))
		{
			waterString = GS(LanguageManager.StringKey.DP_CASK);
		}
		else if (EventManager.Instance.IsEventDone(EventManager.DREVENT.WATERSKIN_BOUGHT))
		{
			waterString = GS(LanguageManager.StringKey.DP_WATERSKIN);
		}
		else
		{
			waterString = GS(LanguageManager.StringKey.DP_FLASK);
		}
		
		// The armour label also prefers the best armour bought, falling back to rags.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.STEEL_ARMOUR_BOUGHT))
		{
			armourString = GS(LanguageManager.StringKey.DP_STEEL_ARMOUR);
		}
		else if (EventManager.Instance.IsEventDone(EventManager.DREVENT.IRON_ARMOUR_BOUGHT))
		{
			armourString = GS(LanguageManager.StringKey.DP_IRON_ARMOUR);
		}
		else if (EventManager.Instance.IsEventDone(EventManager.DREVENT.LEATHER_ARMOUR_BOUGHT))
		{
			armourString = GS(LanguageManager.StringKey.DP_LEATHER_ARMOUR);
		}
		else
		{
			armourString = GS(LanguageManager.StringKey.DP_RAGS);
		}
	}
	
	/// <summary>
	/// Gives the stepper the next grid slot: column is slot % 2 and row is slot / 2. For slot 3,
	/// that is column 1, row 1. The x position is topLeft.x plus two paddings plus 1.5 stepper
	/// widths. The y position drops by four paddings and 3.5 button heights, then by 1.5 stepper
	/// heights and two small gaps.
	/// </summary>
	private StepperScript AddStepper(string title, int id)
	{
		lastPlacedStepperId++;
		// Must come before the position maths, because it refreshes stepperSize, which the y and x
		// offsets use.
		var stepperTransform = GenerateStepper();
		float y = - 4 * BaseViewScript.padding - 3.5f * BaseViewScript.buttonSize.y- stepperSize.y * ((lastPlacedStepperId/2 +1 - 0.5f))
			- (lastPlacedStepperId/2 + 1) * BaseViewScript.padding * 0.2f;
		stepperTransform.position = BaseViewScript.topLeft + new Vector3((1 + lastPlacedStepperId % 2) * BaseViewScript.padding + (lastPlacedStepperId % 2 + 0.5f) * stepperSize.x, y, 0);
		
		return AddStepperScript(stepperTransform, title, id);
	}
	
	/// <summary>
	/// Measures the button background prefab's size in screen pixels, then scales it so it covers
	/// exactly widthOfAStepper by heightOfAStepper pixels. It then records the resulting world size
	/// and parents the stepper to this view so it moves and is destroyed with it.
	/// </summary>
	private Transform GenerateStepper()
	{
		Transform stepperTransform = Instantiate(buttonBGPrefab) as Transform;
		Vector3 size = Camera.main.WorldToScreenPoint(stepperTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(stepperTransform.renderer.bounds.min);
		var newScale = stepperTransform.localScale;
		newScale.x = widthOfAStepper / size.x;
		newScale.y = heightOfAStepper / size.y;
		stepperTransform.localScale = newScale;
		stepperSize = stepperTransform.renderer.bounds.max - stepperTransform.renderer.bounds.min;
		
		stepperTransform.parent = this.gameObject.transform;
		return stepperTransform;
	}
	
	/// <summary>
	/// Runs every frame. It refreshes the carry text, reveals buttons once their events are done
	/// and rewrites each unlocked stepper's label with the count and its weight.
	/// </summary>
	void Update()
	{
		CaluclateCarriage();
		// The perks button appears when any one of the six perks is earned. Nothing here hides it
		// again.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.GASTRONOME_PERK_EARNED) ||
			EventManager.Instance.IsEventDone(EventManager.DREVENT.EVEASION_PERK_EARNED)||
			EventManager.Instance.IsEventDone(EventManager.DREVENT.PRECISION_PERK_EARNED)||
			EventManager.Instance.IsEventDone(EventManager.DREVENT.SCOUT_PERK_EARNED)||
			EventManager.Instance.IsEventDone(EventManager.DREVENT.STEALTHY_PERK_EARNED)||
			EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED))
		{
			perksViewButton.isVisible = true;
		}
		
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.STARSHIP_UNLOCKED))
		{
			starShipButton.isVisible = true;
		}
		
		// The embark button's bar shows how ready the expedition is, as reported by
		// DustyPathManager.
		embarkScript.barDisplay = DustyPathManager.Instance.EmbarkReadyPercentage();
		
		// Advances the notification timer and clamps it at two seconds, so OnGUI's `>=` test
		// switches back to the gear summary.
		if (timeElapsedNewNot < fullTimeNewNot)
		{
			timeElapsedNewNot += Time.deltaTime;
			timeElapsedNewNot = Mathf.Min(timeElapsedNewNot, fullTimeNewNot);
		}
		curedMeatStepper.isVisible = true;
		int count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.CURED_MEAT];
		// Weight is count times a per-unit weight written inline for each item: cured meat 10,
		// bone spear 20, iron sword 30, swords and guns 50, battery 2, bullet 1, bolas and cannon
		// ball 5, cannon 200. For example, four cured meats show a weight of 40.
		curedMeatStepper.text = count + " " + GS(LanguageManager.StringKey.DP_CURED_MEAT) + "\n"+ GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 10;
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BONESPEAR))
		{
			boneSpearStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.BONE_SPEAR];
			boneSpearStepper.text = count + " " + GS(LanguageManager.StringKey.DP_BONE_SPEAR) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 20;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_TORCH))
		{
			torchStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.TORCH];
			torchStepper.text = count + " " + GS(LanguageManager.StringKey.DP_TORCHES) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 10;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_IRON_SWORD))
		{
			ironSwordStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.IRON_SWORD];
			ironSwordStepper.text = count + " " + GS(LanguageManager.StringKey.DP_IRON_SWORD) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 30;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_STEEL_SWORD))
		{
			steelSwordStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.STEEL_SWORD];
			steelSwordStepper.text = count + " " + GS(LanguageManager.StringKey.DP_STEEL_SWORD) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 50;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_RIFLE))
		{
			rifleStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.RIFLE];
			rifleStepper.text = count + " " + GS(LanguageManager.StringKey.DP_RIFLE) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 50;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BULLET))
		{
			bulletStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.BULLET];
			bulletStepper.text = count + " " + GS(LanguageManager.StringKey.DP_BULLET) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CARBINE))
		{
			carbineStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.CARBINE];
			carbineStepper.text = count + " " + GS(LanguageManager.StringKey.DP_CARBINE) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 50;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BATTERY))
		{
			batteryStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.BATTERY];
			batteryStepper.text = count + " " + GS(LanguageManager.StringKey.DP_BATTERY) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 2;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_GRANADE))
		{
			grenadeStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.GRANADE];
			grenadeStepper.text = count + " " + GS(LanguageManager.StringKey.DP_GRENADE) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 10;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BOLAS))
		{
			bolasStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.BOLAS];
			bolasStepper.text = count + " " + GS(LanguageManager.StringKey.DP_BOLAS) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 5;
		}
		
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_KATANA))
		{
			katanaStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.KATANA];
			katanaStepper.text = count + " " + GS(LanguageManager.StringKey.DP_KATANA) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 10;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_JEWEL))
		{
			jewelryStepper.isVisible = true;
			count = DustyPathManager.Instance.suppliesDustyPath[SupplyManager.SUPPLY.JEWEL];
			jewelryStepper.text = count + " " + GS(LanguageManager.StringKey.DP_JEWEL) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 10;
		}
		// The cannon and the cannon ball are both unlocked by the first cannon event, and their
		// counts come from GetSupplyCount rather than the dictionary.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CANNON))
		{
			cannonStepper.isVisible = true;
			count = DustyPathManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.CANNON);
			cannonStepper.text = count + " " + GS(LanguageManager.StringKey.DP_CANNON) + "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 200;
			
			cannonBallStepper.isVisible = true;
			count = DustyPathManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.CANNON_BALL);
			cannonBallStepper.text = count + " " + GS(LanguageManager.StringKey.DP_CANNON_BALL)+ "\n" + GS(LanguageManager.StringKey.DP_WEIGHT_SHORT) + " " + count * 5;
		}
	}
	
	private void PlaceEmbarkProgressButton()
	{
		Transform buttonTransform = PlaceButton();
		// Button id 2 is routed to the embark branch of ReactToButtonTap.
		embarkScript = AddProgressButtonScript(buttonTransform, GS(LanguageManager.StringKey.DP_EMBARK_BUTTON), 2);
		buttonTransform.transform.position = BaseViewScript.topLeft +  new Vector3(BaseViewScript.padding+ 0.5f * BaseViewScript.buttonSize.x, 
			-2 * BaseViewScript.padding - 1.5f * BaseViewScript.buttonSize.y, 0f);
	}

	private void PlaceViewPerksButton()
	{
		Transform buttonTransform = PlaceButton();
		perksViewButton = AddButtonScript(buttonTransform, GS(LanguageManager.StringKey.DP_PERKS_BUTTON), 3);
		buttonTransform.transform.position = BaseViewScript.topLeft +  new Vector3(2 * BaseViewScript.padding + 1.5f * BaseViewScript.buttonSize.x, 
			-2 * BaseViewScript.padding - 1.5f * BaseViewScript.buttonSize.y, 0f);
	}

	private void PlaceStarShipButton()
	{
		Transform buttonTransform = PlaceButton();
		starShipButton = AddButtonScript(buttonTransform, GS(LanguageManager.StringKey.DP_STARSHIP_BUTTON), 4);
		buttonTransform.transform.position = BaseViewScript.topLeft +  new Vector3(2 * BaseViewScript.padding + 1.5f * BaseViewScript.buttonSize.x, 
			-3 * BaseViewScript.padding - 2.5f * BaseViewScript.buttonSize.y, 0f);
	}
	
	/// <summary>
	/// Maps stepper ids 1 to 15 to supplies and adds or removes one unit through DustyPathManager.
	/// Unknown ids change nothing. CaluclateCarriage then runs so the weight text updates at once,
	/// before the next Update.
	/// </summary>
	public override void StepperButtonTapped(int num, bool isPlus)
	{
		switch(num)
		{
		case 1:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.CURED_MEAT);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.CURED_MEAT);
			}
			break;
		case 2:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.BONE_SPEAR);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.BONE_SPEAR);
			}
			break;
		case 3:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.TORCH);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.TORCH);
			}
			break;
		case 4:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.IRON_SWORD);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.IRON_SWORD);
			}
			break;
		case 5:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.STEEL_SWORD);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.STEEL_SWORD);
			}
			break;
		case 6:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.RIFLE);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.RIFLE);
			}
			break;
		case 7:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.BULLET);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.BULLET);
			}
			break;
		case 8:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.CARBINE);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.CARBINE);
			}
			break;
		case 9:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.BATTERY);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.BATTERY);
			}
			break;
		case 10:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.GRANADE);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.GRANADE);
			}
			break;
		case 11:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.BOLAS);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.BOLAS);
			}
			break;
		case 12:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.KATANA);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.KATANA);
			}
			break;
		case 13:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.JEWEL);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.JEWEL);
			}
			break;
		case 14:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.CANNON);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.CANNON);
			}
			break;
		case 15:
			if (isPlus)
			{
				DustyPathManager.Instance.AddResource(SupplyManager.SUPPLY.CANNON_BALL);
			}
			else
			{
				DustyPathManager.Instance.RemoveResource(SupplyManager.SUPPLY.CANNON_BALL);
			}
			break;
		default:
			break;
		}
		CaluclateCarriage();
	}
	
	/// <summary>
	/// Button ids are 1 for the main view, 2 for embark, 3 for perks and 4 for the star ship. Id 1
	/// is handled here but not placed in this view.
	/// </summary>
	public override void ReactToButtonTap(int num)
	{
		switch(num)
		{
		case 1:
			GameManagerScript.Instance.LoadMainView(this.gameObject);
			break;
		case 2:
			// Without the full purchase, the store can interrupt embarking with a purchase alert.
			// In that case Embark is not called. Otherwise the map loads only if Embark succeeds,
			// and unpaid use is counted first.
			if (!store.hasItemBeenPurchased("com.galnomex.silentwoodfull") && store.isTimeToBuyItem()) {
				AlertManager.Instance.ShowAlertPurchase();
			} else if (DustyPathManager.Instance.Embark())
			{
				if (store.hasItemBeenPurchased("com.galnomex.silentwoodfull")) {
					GameManagerScript.Instance.LoadMapView(this.gameObject);
				} else {
					store.incrementUsage();
					GameManagerScript.Instance.LoadMapView(this.gameObject);
				}
			}
			break;
		case 3:
			GameManagerScript.Instance.LoadPerksView(this.gameObject);
			break;
		case 4:
			GameManagerScript.Instance.LoadStarShipView(this.gameObject);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// A bad notification restarts the timer so its text shows for two seconds. A good one sets the
	/// timer to full, so the gear summary shows straight away.
	/// </summary>
	public void ReactToNewNotification(bool isGood)
	{
		if (isGood)
		{
			timeElapsedNewNot = fullTimeNewNot;
		}
		else
		{
			timeElapsedNewNot = 0.0f;
		}
	}
	
	void OnGUI()
	{
		// The text colour is reset every GUI pass, which overrides the grey set in
		// initialiseButtons. It is black when the fire is full and white otherwise.
		style.normal.textColor = FireManager.Instance.IsFullFire() ? Color.black : Color.white;
		if (timeElapsedNewNot >= fullTimeNewNot)
		{
			// The summary lists carry, water and armour, then a compass line, one per row.
			GUI.Label(notificationRect, carryString +"\n" + waterString + "\n" + armourString + "\n" + GS(LanguageManager.StringKey.DP_COMPASS), style);
		}
		else
		{
			GUI.Label(notificationRect, DustyPathManager.Instance.dustyPathNotification, style);
		}
	}
	
	/// <summary>
	/// Any alert dismissal, whatever its tag or index, is passed straight to GameManagerScript.
	/// </summary>
	public void ReactToAlertDismissal(int tag, int index)
	{
		GameManagerScript.Instance.AlertViewDismissed();
	}
}
