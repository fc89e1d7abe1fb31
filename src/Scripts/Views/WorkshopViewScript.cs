/*
 * A workshop menu built on BuilderViewScript. initialiseButtons registers seventeen buttons under
 * tap numbers 2 to 18, Update shows or hides each one every frame from EventManager's done events,
 * and ReactToButtonTap turns a tap into a purchase. Stackable goods (bone spear, torch, swords,
 * rifle, cannon) go straight to SupplyManager.BuyItem and can be bought again. One-off gear goes
 * through Craft, which checks its *_BOUGHT event first. Gear unlocks in chains through those
 * events: crafting a waterskin, rucksack or leather armour is what later reveals the cask, wagon
 * or iron armour.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorkshopViewScript : BuilderViewScript
{
	/// <summary>
	/// One field per button so Update can toggle each one's visibility; they follow the tap numbers
	/// 2 to 18 given in initialiseButtons.
	/// </summary>
	private ButtonScript powerDrinkButton;
	private ButtonScript boneSpearButton;
	private ButtonScript torchButton;
	private ButtonScript waterskinButton;
	private ButtonScript rucksackButton;
	private ButtonScript leatherArmourButton;
	private ButtonScript ironSwordButton;
	private ButtonScript caskButton;
	private ButtonScript wagonButton;
	private ButtonScript ironArmourButton;
	private ButtonScript steelSwordButton;
	private ButtonScript waterTankButton;
	private ButtonScript convoyButton;
	private ButtonScript steelArmourButton;
	private ButtonScript rifleButton;
	private ButtonScript cannonButton;
	private ButtonScript upgradeCannonButton;

	public override void Start()
	{
		// The base set-up runs first, then the flag on GameManagerScript is cleared, so it is
		// reset every time this view starts.
		base.Start();
		GameManagerScript.Instance.buttonTitleWorkshopNew = false;
	}

	/// <summary>
	/// Each tap number here must match a case in ReactToButtonTap. The number, not the label,
	/// decides what a tap does, so renumbering one side alone sends taps to the wrong item.
	/// </summary>
	public override void initialiseButtons()
	{
		powerDrinkButton = AddButton(GS(LanguageManager.StringKey.WSP_POWERDRINK_BUTTON), 2);
		boneSpearButton = AddButton(GS(LanguageManager.StringKey.WSP_BONESPEAR_BUTTON), 3);
		torchButton = AddButton(GS(LanguageManager.StringKey.WSP_TORCH_BUTTON), 4);
		waterskinButton = AddButton(GS(LanguageManager.StringKey.WSP_WATERSKIN_BUTTON), 5);
		rucksackButton = AddButton(GS(LanguageManager.StringKey.WSP_RUCKSACK_BUTTON), 6);
		leatherArmourButton = AddButton(GS(LanguageManager.StringKey.WSP_LEATHER_ARMOUR_BUTTON), 7);
		ironSwordButton = AddButton(GS(LanguageManager.StringKey.WSP_IRON_SWORD_BUTTON), 8);
		caskButton = AddButton(GS(LanguageManager.StringKey.WSP_CASK_BUTTON), 9);
		wagonButton = AddButton(GS(LanguageManager.StringKey.WSP_WAGON_BUTTON), 10);
		ironArmourButton = AddButton(GS(LanguageManager.StringKey.WSP_IRON_ARMOUR_BUTTON), 11);
		steelSwordButton = AddButton(GS(LanguageManager.StringKey.WSP_STEEL_SWORD_BUTTON), 12);
		waterTankButton = AddButton(GS(LanguageManager.StringKey.WSP_WATER_TANK_BUTTON), 13);
		convoyButton = AddButton(GS(LanguageManager.StringKey.WSP_CONVOY_BUTTON), 14);
		steelArmourButton = AddButton(GS(LanguageManager.StringKey.WSP_STEEL_ARMOUR_BUTTON), 15);
		rifleButton = AddButton(GS(LanguageManager.StringKey.WSP_RIFLE_BUTTON), 16);
		cannonButton = AddButton(GS(LanguageManager.StringKey.WSP_CANNON_BUTTON), 17);
		upgradeCannonButton = AddButton(GS(LanguageManager.StringKey.WSP_UPGRADE_CANNON_BUTTON), 18);
	}

	// A craft shows once the village has what it is made of; gear also needs the piece it replaces.
	void Update()
	{
		powerDrinkButton.isVisible = IsDone(EventManager.DREVENT.FIRST_MEAT);
		boneSpearButton.isVisible = IsDone(EventManager.DREVENT.FIRST_TEETH);
		torchButton.isVisible = IsDone(EventManager.DREVENT.FIRST_CLOTH);
		waterskinButton.isVisible = IsDone(EventManager.DREVENT.FIRST_LEATHER);
		rucksackButton.isVisible = IsDone(EventManager.DREVENT.FIRST_LEATHER);
		// Leather armour needs both leather and scale. With leather only, the waterskin and
		// rucksack appear but this button stays hidden.
		leatherArmourButton.isVisible = IsDone(EventManager.DREVENT.FIRST_LEATHER) && IsDone(EventManager.DREVENT.FIRST_SCALE);
		ironSwordButton.isVisible = IsDone(EventManager.DREVENT.FIRST_IRON) && IsDone(EventManager.DREVENT.FIRST_LEATHER);
		// The second tier keys off the first: the cask needs WATERSKIN_BOUGHT, the wagon
		// RUCKSACK_BOUGHT and iron armour LEATHER_ARMOUR_BOUGHT. Each piece therefore appears only
		// after its predecessor is crafted and iron has been found.
		caskButton.isVisible = IsDone(EventManager.DREVENT.FIRST_IRON) && IsDone(EventManager.DREVENT.WATERSKIN_BOUGHT);
		wagonButton.isVisible = IsDone(EventManager.DREVENT.FIRST_IRON) && IsDone(EventManager.DREVENT.RUCKSACK_BOUGHT);
		ironArmourButton.isVisible = IsDone(EventManager.DREVENT.FIRST_IRON) && IsDone(EventManager.DREVENT.LEATHER_ARMOUR_BOUGHT);
		steelSwordButton.isVisible = IsDone(EventManager.DREVENT.FIRST_STEEL) && IsDone(EventManager.DREVENT.FIRST_LEATHER);
		// The steel tier repeats this pattern off the iron tier's events. WATER_TANK_BOUGHT,
		// CONVOY_BOUGHT and STEEL_ARMOUR_BOUGHT, set by cases 13 to 15, unlock nothing in this
		// view.
		waterTankButton.isVisible = IsDone(EventManager.DREVENT.FIRST_STEEL) && IsDone(EventManager.DREVENT.CASK_BOUGHT);
		convoyButton.isVisible = IsDone(EventManager.DREVENT.FIRST_STEEL) && IsDone(EventManager.DREVENT.WAGON_BOUGHT);
		steelArmourButton.isVisible = IsDone(EventManager.DREVENT.FIRST_STEEL) && IsDone(EventManager.DREVENT.IRON_ARMOUR_BOUGHT);
		rifleButton.isVisible = IsDone(EventManager.DREVENT.ARMOURY_BUILT);
		cannonButton.isVisible = IsDone(EventManager.DREVENT.ARMOURY_BUILT);
		// The upgrade stays visible after MULTI_CANNON_BOUGHT is set; a second tap gets the
		// already-upgraded notice from Craft.
		upgradeCannonButton.isVisible = IsDone(EventManager.DREVENT.FIRST_CANNON);
	}

	/// <summary>
	/// Shorthand for EventManager's done check, used both for visibility and for Craft's once-only
	/// guard.
	/// </summary>
	private bool IsDone(EventManager.DREVENT drEvent)
	{
		return EventManager.Instance.IsEventDone(drEvent);
	}

	// Gear is crafted once: its *_BOUGHT event is set by the build alert, asking again is refused.
	private void Craft(LanguageManager.StringKey item, Dictionary<SupplyManager.SUPPLY, int> cost, EventManager.DREVENT bought, LanguageManager.StringKey crafted, LanguageManager.StringKey cantCraft)
	{
		// An item already crafted only posts the cantCraft text; nothing is charged or built.
		if (IsDone(bought))
		{
			NotificationManager.Instance.AddNotification(GS(cantCraft), false);
		}
		else
		{
			// No stock is checked or removed here. The cost, a one-element list holding the bought
			// event and the crafted message all go to SupplyManager.BuildItem.
			SupplyManager.Instance.BuildItem(GS(item), cost, new List<EventManager.DREVENT>() { bought }, GS(crafted));
		}
	}

	public override void ReactToButtonTap(int num)
	{
		switch (num)
		{
		case 1:
			// Back goes to the main view, whereas the settings view returns to the builder view.
			GameManagerScript.Instance.LoadMainView(gameObject);
			break;
		case 2:
			// While IsPowerWorkers is true, the tap is refused with a notice before any meat is
			// taken.
			if (WorkForceManager.Instance.IsPowerWorkers())
			{
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.WSP_POWERDRINK_STILL_EFFECTIVE), false);
			}
			else
			{
				// The result is null on success and a message otherwise. The timer starts only in
				// the null case, so spending 50 meat and starting the timer always go together.
				string errorMessage = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int>() {
					{SupplyManager.SUPPLY.MEAT, 50}}, false);
				if (errorMessage == null)
				{
					WorkForceManager.Instance.BeginPowerWorkTimer();
				}
				// One notification covers both outcomes: the error text when RemoveStock failed,
				// otherwise the bought text, with the flag true only on success.
				NotificationManager.Instance.AddNotification(errorMessage ?? GS(LanguageManager.StringKey.WSP_POWERDRINK_BOUGHT), errorMessage == null);
			}
			break;
		case 3:
			// Stackable goods skip Craft, so there is no done check and they can be bought any
			// number of times; BuyItem gets the list {1, 5, 10} alongside the cost.
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.WSP_BONESPEAR), SupplyManager.SUPPLY.BONE_SPEAR, new List<int>() { 1, 5, 10 }, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.WOOD, 100},
				{SupplyManager.SUPPLY.TEETH, 5}});
			break;
		case 4:
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.WSP_TORCH), SupplyManager.SUPPLY.TORCH, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.WOOD, 10},
				{SupplyManager.SUPPLY.CLOTH, 2}});
			break;
		case 5:
			// The waterskin costs 50 leather and sets WATERSKIN_BOUGHT, which together with
			// FIRST_IRON reveals the cask button.
			Craft(LanguageManager.StringKey.WSP_WATERSKIN, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.LEATHER, 50}},
				EventManager.DREVENT.WATERSKIN_BOUGHT, LanguageManager.StringKey.WSP_WATERSKIN_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_WATERSKIN);
			break;
		case 6:
			Craft(LanguageManager.StringKey.WSP_RUCKSACK, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.LEATHER, 200}},
				EventManager.DREVENT.RUCKSACK_BOUGHT, LanguageManager.StringKey.WSP_RUCKSACK_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_RUCKSACK);
			break;
		case 7:
			Craft(LanguageManager.StringKey.WSP_LEATHER_ARMOUR, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.LEATHER, 200},
				{SupplyManager.SUPPLY.SCALE, 20}},
				EventManager.DREVENT.LEATHER_ARMOUR_BOUGHT, LanguageManager.StringKey.WSP_LEATHER_ARMOUR_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_LEATHER_ARMOUR);
			break;
		case 8:
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.WSP_IRON_SWORD), SupplyManager.SUPPLY.IRON_SWORD, new List<int>() { 1, 5, 10 }, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.WOOD, 200},
				{SupplyManager.SUPPLY.LEATHER, 50},
				{SupplyManager.SUPPLY.IRON, 20}});
			break;
		case 9:
			Craft(LanguageManager.StringKey.WSP_CASK, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.LEATHER, 100},
				{SupplyManager.SUPPLY.IRON, 20}},
				EventManager.DREVENT.CASK_BOUGHT, LanguageManager.StringKey.WSP_CASK_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_CASK);
			break;
		case 10:
			Craft(LanguageManager.StringKey.WSP_WAGON, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.WOOD, 500},
				{SupplyManager.SUPPLY.IRON, 100}},
				EventManager.DREVENT.WAGON_BOUGHT, LanguageManager.StringKey.WSP_WAGON_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_WAGONS);
			break;
		case 11:
			Craft(LanguageManager.StringKey.WSP_IRON_ARMOUR, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.LEATHER, 200},
				{SupplyManager.SUPPLY.IRON, 100}},
				EventManager.DREVENT.IRON_ARMOUR_BOUGHT, LanguageManager.StringKey.WSP_IRON_ARMOUR_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_IRON_ARMOUR);
			break;
		case 12:
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.WSP_STEEL_SWORD), SupplyManager.SUPPLY.STEEL_SWORD, new List<int>() { 1, 5, 10 }, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.WOOD, 200},
				{SupplyManager.SUPPLY.LEATHER, 50},
				{SupplyManager.SUPPLY.STEEL, 20}});
			break;
		case 13:
			Craft(LanguageManager.StringKey.WSP_WATER_TANK, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.IRON, 100},
				{SupplyManager.SUPPLY.STEEL, 50}},
				EventManager.DREVENT.WATER_TANK_BOUGHT, LanguageManager.StringKey.WSP_WATER_TANK_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_WATER_TANK);
			break;
		case 14:
			Craft(LanguageManager.StringKey.WSP_CONVOY, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.WOOD, 1000},
				{SupplyManager.SUPPLY.IRON, 200},
				{SupplyManager.SUPPLY.STEEL, 100}},
				EventManager.DREVENT.CONVOY_BOUGHT, LanguageManager.StringKey.WSP_CONVOY_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_CONVOY);
			break;
		case 15:
			Craft(LanguageManager.StringKey.WSP_STEEL_ARMOUR, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.LEATHER, 200},
				{SupplyManager.SUPPLY.STEEL, 100}},
				EventManager.DREVENT.STEEL_ARMOUR_BOUGHT, LanguageManager.StringKey.WSP_STEEL_ARMOUR_CRAFTED, LanguageManager.StringKey.WSP_CANT_CRAFT_STEEL_ARMOUR);
			break;
		case 16:
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.WSP_RIFLE), SupplyManager.SUPPLY.RIFLE, new List<int>() { 1, 5, 10 }, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.WOOD, 200},
				{SupplyManager.SUPPLY.STEEL, 50},
				{SupplyManager.SUPPLY.SULPHER, 50}});
			break;
		case 17:
			// Cannons pass the list {1, 2, 3} instead of the {1, 5, 10} given to the other BuyItem
			// goods.
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.WSP_CANNON), SupplyManager.SUPPLY.CANNON, new List<int>() { 1, 2, 3 }, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.STEEL, 200},
				{SupplyManager.SUPPLY.SULPHER, 100}});
			break;
		case 18:
			// The upgrade is a one-off Craft keyed on MULTI_CANNON_BOUGHT, costing 300 steel and
			// 100 SULPHER.
			Craft(LanguageManager.StringKey.WSP_MULTI_BARREL_DESCRIPTION, new Dictionary<SupplyManager.SUPPLY, int>() {
				{SupplyManager.SUPPLY.STEEL, 300},
				{SupplyManager.SUPPLY.SULPHER, 100}},
				EventManager.DREVENT.MULTI_CANNON_BOUGHT, LanguageManager.StringKey.WSP_MULTI_BARREL_UPGRADED, LanguageManager.StringKey.WSP_CANNON_ALREADY_UPGRADED);
			break;
		default:
			break;
		}
	}
}
