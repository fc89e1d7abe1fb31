/*
 * Runs the post-fight loot screen. The enemy's supplies fill a left column and the hero's a right
 * one, each filtered by one of three category tabs: raw, product or weapon. Tapping an item moves
 * one unit between atObject.enemySupply and atObject.hero.supplies, then both lists are rebuilt
 * and the weight title is recomputed. Continue and run away both end the screen through
 * lootCompleteDelegate, but only while the hero's total weight is within the capacity chosen by
 * CalculateTitle. Start must place the six tab buttons before any tab selection touches them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AttackLootViewScript : BaseViewScript {

	public string title = string.Empty;
	private Rect titleRect;
	private Rect pickRect;
	private Rect dropRect;
	private Color titleColor = Color.white;

	/// <summary>
	/// Each entry holds a display string under "text" and the SupplyManager.SUPPLY key under
	/// "supply"; item buttons index these lists by row.
	/// </summary>
	public List<Dictionary<string,object>> itemsToBeCollected = new List<Dictionary<string,object>>();
	public List<Dictionary<string,object>> itemsInHand = new List<Dictionary<string,object>>();

	private float smallPadding;
	private float smallPaddingInPixels;
	/// <summary>
	/// Item buttons are created lazily on the first reload and reused afterwards; only their text
	/// and visibility change.
	/// </summary>
	private List<ButtonScript> leftButtons = new List<ButtonScript>();
	private List<ButtonScript> rightButtons = new List<ButtonScript>();

	private ButtonScript leftR;
	private ButtonScript leftP;
	private ButtonScript leftW;
	
	private ButtonScript rightR;
	private ButtonScript rightP;
	private ButtonScript rightW;

	public LootCompleteDelegate lootCompleteDelegate;
	public AttackObject atObject;

	/// <summary>
	/// Used for row sizing and tap-id ranges, but only numberOfItemsPerColumn-2 item buttons are
	/// built per side.
	/// </summary>
	private int numberOfItemsPerColumn = 14;

	/// <summary>
	/// Left tab ids are 0-2 and right tab ids 3-5, the same numbers used as tap ids and ReloadLists
	/// indices.
	/// </summary>
	private int currentLeftTab;
	private int currentRightTab;
	/// <summary>
	/// First category (0-2) found by LoadInitialAnimation to hold enemy loot; stays -1 if none has
	/// any.
	/// </summary>
	private int initialLoadOption = -1;

	private int allowedWeight;

	private Color selectedTabColor;
	private Color normalTabColor;

	private Color selectedTabFontColor;
	private Color normalTabFontColor;

	private int blinkCount;
	private bool isTitleVisible = true;
	private ButtonScript runawaybutton;
    public override void Start() {
		base.Start();

		selectedTabColor = Color.black;
		normalTabColor = new Color(0.7f,0.7f,0.7f);
		
		selectedTabFontColor = Color.white;
		normalTabFontColor = Color.grey;
		
		style.alignment = TextAnchor.MiddleCenter;
		
		// Screen-pixel left and top edges of the device view: the camera centre minus half the
		// width, plus half the height. The rects below use Screen.height minus y because GUI
		// coordinates grow downward.
		float x = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x-deviceWidthInPixels/2f;
		float y = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y+deviceHeightInPixels/2f;

		titleRect = new Rect(x+paddingInPixels, Screen.height-(y-paddingInPixels), deviceWidthInPixels-2f*paddingInPixels, 0.5f*buttonHeightInPixels);
    	pickRect = new Rect(x+paddingInPixels, Screen.height-(y-paddingInPixels-0.5f*buttonHeightInPixels), (deviceWidthInPixels-2f*paddingInPixels)/2f,0.5f*buttonHeightInPixels);
		dropRect = new Rect(x+deviceWidthInPixels/2f,Screen.height-(y-paddingInPixels-0.5f*buttonHeightInPixels),(deviceWidthInPixels-2f*paddingInPixels)/2f,0.5f*buttonHeightInPixels);

		smallPaddingInPixels = 0.1f*paddingInPixels;
		smallPadding = 0.1f*padding;

		PlaceContinueButton();
		PlaceRunAwayButton();

		// Tap ids 0-2 are the left tabs and 3-5 the right tabs; ReactToButtonTap depends on this
		// numbering.
		leftR = PlaceTopButton(0, GS(LanguageManager.StringKey.ALP_RAW));
		leftP = PlaceTopButton(1, GS(LanguageManager.StringKey.ALP_PRODUCT));
		leftW = PlaceTopButton(2, GS(LanguageManager.StringKey.ALP_WEAPON));
		
		rightR = PlaceTopButton(3, GS(LanguageManager.StringKey.ALP_RAW));
		rightP = PlaceTopButton(4, GS(LanguageManager.StringKey.ALP_PRODUCT));
		rightW = PlaceTopButton(5, GS(LanguageManager.StringKey.ALP_WEAPON));

		// The coroutine runs up to its first yield immediately, so the raw tabs are loaded before
		// CalculateTitle runs.
		StartCoroutine(LoadInitialAnimation());

		CalculateTitle();
	}

	/// <summary>
	/// Cycles both columns through the raw, product and weapon tabs 0.3 s apart, then returns to
	/// the first category that held enemy loot. Each SetCategorySelected has already reloaded
	/// itemsToBeCollected for that tab, and that list is what the Count checks read. Example: the
	/// enemy has no raw items but has products, so initialLoadOption becomes 1 and the screen
	/// settles on tabs 1 and 4.
	/// </summary>
	private IEnumerator LoadInitialAnimation()
	{
		SetCategorySelected(0);
		SetCategorySelected(3);
		
		ReloadLoadLeftSupplies();
		ReloadLoadRightSupplies();

		if(itemsToBeCollected.Count>0)
		{
			initialLoadOption = 0;
		}
		
		yield return new WaitForSeconds(0.3f);
		SetCategorySelected(1);
		SetCategorySelected(4);
		
		ReloadLoadLeftSupplies();
		ReloadLoadRightSupplies();

		if(initialLoadOption==-1 && itemsToBeCollected.Count>0)
		{
			initialLoadOption = 1;
		}

		yield return new WaitForSeconds(0.3f);
		SetCategorySelected(2);
		SetCategorySelected(5);
		
		ReloadLoadLeftSupplies();
		ReloadLoadRightSupplies();

		if(initialLoadOption==-1 && itemsToBeCollected.Count>0)
		{
			initialLoadOption = 2;
		}

		// With initialLoadOption at -1, the first call matches no colour branch and only sets
		// currentLeftTab. The second call (2) reselects the left weapon tab, so the screen stays
		// on weapons.
		yield return new WaitForSeconds(0.3f);
		SetCategorySelected(initialLoadOption);
		SetCategorySelected(initialLoadOption+3);
		
		ReloadLoadLeftSupplies();
		ReloadLoadRightSupplies();
	}

	/// <summary>
	/// Capacity comes from the largest container event done, checked from the top down: 700, 400,
	/// 200, else 100. The title shows the container name, the current total weight and the
	/// capacity, and turns red while the weight exceeds the capacity.
	/// </summary>
	private void CalculateTitle()
	{
		string lootType = string.Empty;

		if(EventManager.Instance.IsEventDone(EventManager.DREVENT.CONVOY_BOUGHT))
		{
			allowedWeight = 700;
			lootType = GS(LanguageManager.StringKey.ALP_CONVOY);
		}
		else if(EventManager.Instance.IsEventDone(EventManager.DREVENT.WAGON_BOUGHT))
		{
			allowedWeight = 400;
			lootType = GS(LanguageManager.StringKey.ALP_WAGON);
		}
		else if(EventManager.Instance.IsEventDone(EventManager.DREVENT.RUCKSACK_BOUGHT))
		{
			allowedWeight = 200;
			lootType = GS(LanguageManager.StringKey.ALP_RUCKSACK);
		}
		else
		{
			allowedWeight = 100;
			lootType = GS(LanguageManager.StringKey.ALP_BAG);
		}

		if(DustyPathManager.Instance.TotoalWeight()>allowedWeight)
		{
			titleColor = Color.red;
		}
		else
		{
			titleColor = Color.black;
		}

		title = lootType+SupplyManager.ColonString()+" "+DustyPathManager.Instance.TotoalWeight()+SupplyManager.SlashString()+allowedWeight;
	}

	/// <summary>
	/// Ids 0-2 recolour only the left tabs and 3-5 only the right ones; the selected tab gets black
	/// with white text, the others grey. Any id below 3 becomes currentLeftTab, and each call
	/// reloads both lists for the current pair of tabs.
	/// </summary>
	private void SetCategorySelected(int i)
	{
		if(i==0)
		{
			leftR.forcedColor = selectedTabColor;
			leftP.forcedColor = normalTabColor;
			leftW.forcedColor = normalTabColor;

			leftR.forcedColorOnRoar = selectedTabColor;
			leftP.forcedColorOnRoar = normalTabColor;
			leftW.forcedColorOnRoar = normalTabColor;

			leftR.forcedFontColorOnRoar = selectedTabFontColor;
			leftP.forcedFontColorOnRoar = normalTabFontColor;
			leftW.forcedFontColorOnRoar = normalTabFontColor;
		}
		else if(i==1)
		{
			leftR.forcedColor = normalTabColor;
			leftP.forcedColor = selectedTabColor;
			leftW.forcedColor = normalTabColor;

			leftR.forcedColorOnRoar = normalTabColor;
			leftP.forcedColorOnRoar = selectedTabColor;
			leftW.forcedColorOnRoar = normalTabColor;

			leftR.forcedFontColorOnRoar = normalTabFontColor;
			leftP.forcedFontColorOnRoar = selectedTabFontColor;
			leftW.forcedFontColorOnRoar = normalTabFontColor;
		}
		else if(i==2)
		{
			leftR.forcedColor = normalTabColor;
			leftP.forcedColor = normalTabColor;
			leftW.forcedColor = selectedTabColor;

			leftR.forcedColorOnRoar = normalTabColor;
			leftP.forcedColorOnRoar = normalTabColor;
			leftW.forcedColorOnRoar = selectedTabColor;

			leftR.forcedFontColorOnRoar = normalTabFontColor;
			leftP.forcedFontColorOnRoar = normalTabFontColor;
			leftW.forcedFontColorOnRoar = selectedTabFontColor;
		}

		if(i==3)
		{
			rightR.forcedColor = selectedTabColor;
			rightP.forcedColor = normalTabColor;
			rightW.forcedColor = normalTabColor;

			rightR.forcedColorOnRoar = selectedTabColor;
			rightP.forcedColorOnRoar = normalTabColor;
			rightW.forcedColorOnRoar = normalTabColor;

			rightR.forcedFontColorOnRoar = selectedTabFontColor;
			rightP.forcedFontColorOnRoar = normalTabFontColor;
			rightW.forcedFontColorOnRoar = normalTabFontColor;
		}
		else if(i==4)
		{
			rightR.forcedColor = normalTabColor;
			rightP.forcedColor = selectedTabColor;
			rightW.forcedColor = normalTabColor;

			rightR.forcedColorOnRoar = normalTabColor;
			rightP.forcedColorOnRoar = selectedTabColor;
			rightW.forcedColorOnRoar = normalTabColor;

			rightR.forcedFontColorOnRoar = normalTabFontColor;
			rightP.forcedFontColorOnRoar = selectedTabFontColor;
			rightW.forcedFontColorOnRoar = normalTabFontColor;
		}
		else if(i==5)
		{
			rightR.forcedColor = normalTabColor;
			rightP.forcedColor = normalTabColor;
			rightW.forcedColor = selectedTabColor;

			rightR.forcedColorOnRoar = normalTabColor;
			rightP.forcedColorOnRoar = normalTabColor;
			rightW.forcedColorOnRoar = selectedTabColor;

			rightR.forcedFontColorOnRoar = normalTabFontColor;
			rightP.forcedFontColorOnRoar = normalTabFontColor;
			rightW.forcedFontColorOnRoar = selectedTabFontColor;
		}

		if(i<3)
		{
			currentLeftTab = i;
		}
		else
		{
			currentRightTab = i;
		}

		RefreshLists();
	}

	/// <summary>
	/// Turns each supply/count pair into a row made of the supply's name from nameDictionary, a
	/// space and the count, and keeps the key for tap handling.
	/// </summary>
	private List<Dictionary<string,object>> StringListFromDictionary(Dictionary<SupplyManager.SUPPLY,int> allSupply)
	{
		List<Dictionary<string,object>> items = new List<Dictionary<string,object>>();

		foreach(KeyValuePair<SupplyManager.SUPPLY,int> supplyValue in allSupply)
		{
			items.Add(new Dictionary<string, object>{{"text", SupplyManager.Instance.nameDictionary[supplyValue.Key]+" "+supplyValue.Value},{"supply",supplyValue.Key}});
		}

		return items;
	}

	/// <summary>
	/// Ids 0-2 fill the left list from the enemy's supplies and 3-5 fill the right list from the
	/// hero's; any other value leaves both lists unchanged.
	/// </summary>
	private void ReloadLists(int index)
	{
		if(index==0)
		{
			itemsToBeCollected = StringListFromDictionary(SupplyManager.Instance.GetRawSupplies(atObject.enemySupply));
		}
		else if(index==1)
		{
			itemsToBeCollected = StringListFromDictionary(SupplyManager.Instance.GetProductSupplies(atObject.enemySupply));
		}
		else if(index==2)
		{
			itemsToBeCollected = StringListFromDictionary(SupplyManager.Instance.GetWeaponSupplies(atObject.enemySupply));
		}
		else if(index==3)
		{
			itemsInHand = StringListFromDictionary(SupplyManager.Instance.GetRawSupplies(atObject.hero.supplies));
		}
		else if(index==4)
		{
			itemsInHand = StringListFromDictionary(SupplyManager.Instance.GetProductSupplies(atObject.hero.supplies));
		}
		else if(index==5)
		{
			itemsInHand = StringListFromDictionary(SupplyManager.Instance.GetWeaponSupplies(atObject.hero.supplies));
		}
	}

	private void RefreshLists()
	{
		ReloadLists(currentLeftTab);
		ReloadLists(currentRightTab);

		ReloadLoadLeftSupplies();
		ReloadLoadRightSupplies();
	}

	/// <summary>
	/// Sizes a tab so six fit in the view width minus three paddings. The scale is the target pixel
	/// size divided by the prefab's current on-screen size.
	/// </summary>
	private ButtonScript PlaceTopButton(int position, string title)
	{
		float buttonWidth = (deviceWidthInPixels-3*paddingInPixels)/6f;
		float buttonHeight = buttonHeightInPixels;
		
		Transform newButton = Instantiate(buttonBGPrefab) as Transform;
		
		Vector3 screenSize = Camera.main.WorldToScreenPoint(newButton.renderer.bounds.max)-Camera.main.WorldToScreenPoint(newButton.renderer.bounds.min);
		
		Vector3 scaleValue = newButton.localScale;
		
		scaleValue.x = buttonWidth/screenSize.x;
		scaleValue.y = buttonHeight/screenSize.y;
		
		newButton.localScale = scaleValue;
		
		newButton.parent = gameObject.transform;
		
		ButtonScript buttonScript = AddButtonScript(newButton, title, position);
		
		newButton.gameObject.GetComponent<SpriteRenderer>().color = HexToColor("31748f");

		// Integer division position/3 adds one extra padding before the right three tabs. Example:
		// position 4 gives x = 2*padding + 4.5*buttonSize.x/3.
		Vector3 buttonPosition = topLeft+new Vector3((1+position/3)*padding+(position+0.5f)*(buttonSize.x/3f),-(1.5f*buttonSize.y+padding),0f);
		
		newButton.position = buttonPosition;

		return buttonScript;
	}

	/// <summary>
	/// Copies atObject.isRunawayHidden onto the run-away button every frame, so changes to the flag
	/// show while the screen is open.
	/// </summary>
	private void Update()
	{
		if(atObject.isRunawayHidden)
		{
			runawaybutton.isVisible = false;
		}
		else
		{
			runawaybutton.isVisible = true;
		}
	}

	private void OnGUI()
	{
		style.fontStyle = FontStyle.Bold;
		
		style.normal.textColor = titleColor;

		// blinkCount counts OnGUI calls, which Unity can make more than once per frame. Starting
		// from 0, the title first toggles on the 17th call and then every 16 calls after that.
		if(DustyPathManager.Instance.TotoalWeight()>allowedWeight)
		{
			if(blinkCount>15)
			{
				isTitleVisible = !isTitleVisible;
				blinkCount = 0;
			}
			blinkCount++;
		}
		else
		{
			isTitleVisible = true;
		}

		if(isTitleVisible)
		{
			GUI.Label(titleRect, title, style);
		}
	
		style.fontStyle = FontStyle.Normal;
		
		// Reset after the red or black title colour so the pick and drop labels are drawn in
		// black.
		style.normal.textColor = Color.black;

		GUI.Label(pickRect, GS(LanguageManager.StringKey.ALP_PICKONE), style);	
		GUI.Label(dropRect, GS(LanguageManager.StringKey.ALP_DROPONE), style);	
	}

	/// <summary>
	/// Tap id 6, placed in the bottom row at the left.
	/// </summary>
	private void PlaceContinueButton()
	{
		Transform newButton = PlaceButton();

		Vector3 position = topLeft+new Vector3(padding+0.5f*buttonSize.x,-(deviceHeight-1.5f*buttonSize.y),0f);
		
		AddButtonScript(newButton, GS(LanguageManager.StringKey.ALP_CONTINUE), 6);
		
		newButton.position = position;
		
		newButton.gameObject.GetComponent<SpriteRenderer>().color = HexToColor("31748f");
	}

	/// <summary>
	/// Tap id 7, placed beside the continue button; Update controls its visibility.
	/// </summary>
	private void PlaceRunAwayButton()
	{
		Transform newButton = PlaceButton();

		Vector3 position = topLeft+new Vector3(2*padding+1.5f*buttonSize.x,-(deviceHeight-1.5f*buttonSize.y),0f);
		
		runawaybutton = AddButtonScript(newButton, GS(LanguageManager.StringKey.ALP_RUNAWAY), 7);
		
		newButton.position = position;
		
		newButton.gameObject.GetComponent<SpriteRenderer>().color = HexToColor("323232");
	}

	/// <summary>
	/// Row width is half of the view width minus three paddings. Row height is what remains after
	/// one padding, numberOfItemsPerColumn+1 small paddings and three button heights, split over
	/// numberOfItemsPerColumn rows.
	/// </summary>
	public Transform PlaceSmallButton()
	{
		float buttonWidth = (deviceWidthInPixels-3*paddingInPixels)/2f;
		float buttonHeight = (deviceHeightInPixels-paddingInPixels-(numberOfItemsPerColumn+1)*smallPaddingInPixels-3*buttonHeightInPixels)/numberOfItemsPerColumn;
		
		Transform newButton = Instantiate(buttonBGPrefab) as Transform;
		
		Vector3 screenSize = Camera.main.WorldToScreenPoint(newButton.renderer.bounds.max)-Camera.main.WorldToScreenPoint(newButton.renderer.bounds.min);
		
		Vector3 scaleValue = newButton.localScale;
		
		scaleValue.x = buttonWidth/screenSize.x;
		scaleValue.y = buttonHeight/screenSize.y;
		
		newButton.localScale = scaleValue;
		
		newButton.parent = gameObject.transform;

		return newButton;
	}

	private void ReloadLoadLeftSupplies()
	{
		// Builds 12 rows (numberOfItemsPerColumn-2); rows past the end of the list are hidden, not
		// destroyed.
		for(int i=0;i<numberOfItemsPerColumn-2;i++)
		{
			if(leftButtons.Count<=i)
			{
				Transform newButton = PlaceSmallButton();
				
				Vector3 valueNormalized = newButton.renderer.bounds.max-newButton.renderer.bounds.min;
				
				// Rows stack below the tabs: row i sits i+1 small paddings and i+0.5 row heights
				// down, one padding in from the left edge.
				newButton.transform.position = topLeft+new Vector3(padding+valueNormalized.x/2f,-padding-2f*buttonSize.y-(i+1)*smallPadding-(i+.5f)*valueNormalized.y, 0f);
				
				// Left item tap ids start at 8, so row i is id 8+i.
				ButtonScript buttonScript = AddButtonScript(newButton,string.Empty, 8+i);
				leftButtons.Add(buttonScript);
			}
			
			ButtonScript button = leftButtons[i];
			
			button.forcedColor = selectedTabColor;
			button.forcedFontColor = Color.white;

			if(itemsToBeCollected.Count>i)
			{
				button.isVisible = true;
				button.text = (string)itemsToBeCollected[i]["text"];
			}
			else
			{
				button.isVisible = false;
			}
		}
	}
	
	private void ReloadLoadRightSupplies()
	{
		for(int i=0;i<numberOfItemsPerColumn-2;i++)
		{
			if(rightButtons.Count<=i)
			{
				Transform newButton = PlaceSmallButton();
				
				Vector3 valueNormalized = newButton.renderer.bounds.max-newButton.renderer.bounds.min;
				
				// The right column's centre is two paddings plus 1.5 row widths in from the left
				// edge.
				newButton.transform.position = topLeft+new Vector3(2*padding+1.5f*(valueNormalized.x),-padding-2f*buttonSize.y-(i+1)*smallPadding-(i+.5f)*valueNormalized.y, 0f);
				
				// Right item tap ids start at 8+numberOfItemsPerColumn (22), and ReactToButtonTap
				// subtracts that to find the row.
				ButtonScript buttonScript = AddButtonScript(newButton,string.Empty, 8+numberOfItemsPerColumn+i);
				rightButtons.Add(buttonScript);
			}
			
			ButtonScript button = rightButtons[i];
			
			button.forcedColor = selectedTabColor;
			button.forcedFontColor = Color.white;

			if(itemsInHand.Count>i)
			{
				button.isVisible = true;
				button.text = (string)itemsInHand[i]["text"];
			}
			else
			{
				button.isVisible = false;
			}
		}
	}

	/// <summary>
	/// Dispatches by tap id: tabs keep both columns on the same category, continue and run away end
	/// the screen, and item ids move one unit across. Every path that does not return early
	/// recomputes the title.
	/// </summary>
	public override void ReactToButtonTap(int num)
	{
		if(num<6) //switch tabs
		{
			if(num<3)
			{
				SetCategorySelected(num);
				SetCategorySelected(num+3);
			}
			else
			{
				SetCategorySelected(num);
				// num%3 maps a right tab (3-5) to its left counterpart, keeping both columns on
				// the same category.
				SetCategorySelected(num%3);
			}
		}
		else if(num == 6)
		{
			// Leaving is refused while overweight, so items have to be dropped first.
			if(DustyPathManager.Instance.TotoalWeight()>allowedWeight)
			{
				return;
			}

			atObject.hero.ReOrderWeapons();
			// Passes true for continue and false for run away; in both cases the hero's weapons
			// are reordered first.
			lootCompleteDelegate(atObject,true);
		}
		else if(num == 7)
		{
			if(DustyPathManager.Instance.TotoalWeight()>allowedWeight)
			{
				return;
			}

			atObject.hero.ReOrderWeapons();
			lootCompleteDelegate(atObject,false);
		}
		else if(num<numberOfItemsPerColumn+8)//remove item from enemy
		{
			SupplyManager.SUPPLY supply = (SupplyManager.SUPPLY )itemsToBeCollected[num-8]["supply"];
		
			// A zero count is ignored, so taps never push the enemy count below zero.
			if(atObject.enemySupply[supply]<=0)
			{
				return;
			}

			atObject.enemySupply[supply]--;

			if(atObject.hero.supplies.ContainsKey(supply))
			{
				atObject.hero.supplies[supply]++;
			}
			else
			{
				// The first unit of a supply the hero lacked gets a new entry.
				atObject.hero.supplies[supply]=1;
			}

			RefreshLists();
		}
		else if(num<2*numberOfItemsPerColumn+8)//remove item from hero
		{
			SupplyManager.SUPPLY supply = (SupplyManager.SUPPLY )itemsInHand[num-(numberOfItemsPerColumn+8)]["supply"];
		
			if(atObject.hero.supplies[supply]<=0)
			{
				return;
			}

			atObject.hero.supplies[supply]--;
			
			if(atObject.enemySupply.ContainsKey(supply))
			{
				atObject.enemySupply[supply]++;
			}
			else
			{
				atObject.enemySupply[supply]=1;
			}
			
			RefreshLists();
		}

		// Runs after item moves and tab changes, updating the weight, the title colour and whether
		// the title blinks.
		CalculateTitle();
	}


   public delegate void LootCompleteDelegate(AttackObject atObject, bool shouldContinue);
}
