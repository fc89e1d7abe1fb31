/*
 * Runs the merchant's trade screen. It creates one hidden button per trade, reveals each button in
 * Update once its unlocking progress is recorded, and turns taps into trades through
 * SupplyManager. The integer given with each button in initialiseButtons matches a case in
 * ReactToButtonTap, so adding a trade means adding the field, the button, the reveal check and the
 * case together. Buttons are only ever switched on here, so a trade that has been revealed stays
 * offered while the view lives. The farm trades form a chain: FIRST_CORN reveals hens and
 * roosters, FIEST_EGG reveals cows, and cannon balls cost steel, milk and eggs.
 */
using UnityEngine;
using System.Collections.Generic;

public class MerchantViewScript : BuilderViewScript
{
    /// <summary>
    /// There is one field per trade button. Each is assigned in initialiseButtons and read every
    /// frame by Update, so all of them must be set before the first Update runs.
    /// </summary>
    ButtonScript compassButton;
    ButtonScript scaleButton;
    private ButtonScript teethButton;

    private ButtonScript leatherButton;
    private ButtonScript curedmeatButton;

    private ButtonScript ironButton;
	private ButtonScript bolasButton;
	private ButtonScript steelButton;
	private ButtonScript coalButton;
	private ButtonScript bulletsButton;
	private ButtonScript grenadeButton;
	private ButtonScript batteryButton;
	private ButtonScript alienalloyButton;
	private ButtonScript katanaButton;
	private ButtonScript cannonBallButton;

	/// <summary>
	/// Farm trades are revealed by wood gathered and by farm events rather than by first-find
	/// events alone.
	/// </summary>
	private ButtonScript cornButton;
	private ButtonScript chickenButton;
	private ButtonScript roosterButton;
	private ButtonScript cowButton;
	private ButtonScript bullButton;

    public override void Start()
    {
        base.Start();
        // Clears the flag after the base setup has run, so opening this view resets it.
        GameManagerScript.Instance.buttonTitleMerchantNew = false;
    }
    public override void initialiseButtons()
    {
        // The second argument is the id that ReactToButtonTap later switches on, and ids 2 to 20
        // each have a case there. Creation order does not follow id order: farm ids 16 to 19 are
        // added between cured meat and iron.
        compassButton = AddButton(GS(LanguageManager.StringKey.MHNP_COMPASS_BUTTON), 2);
        scaleButton = AddButton(GS(LanguageManager.StringKey.MHNP_SCALES_BUTTON), 3);
        teethButton = AddButton(GS(LanguageManager.StringKey.MHNP_TEETH_BUTTON), 4);

        leatherButton = AddButton(GS(LanguageManager.StringKey.MHNP_LEATHER_BUTTON), 5);
        curedmeatButton = AddButton(GS(LanguageManager.StringKey.MHNP_CURED_MEAT_BUTTON), 6);
		cornButton = AddButton (GS(LanguageManager.StringKey.MHNP_CORN_SEEDS_BUTTON), 16);
		chickenButton = AddButton (GS(LanguageManager.StringKey.MHNP_HEN_BUTTON), 17);
		roosterButton = AddButton (GS(LanguageManager.StringKey.MHNP_ROOSTER_BUTTON), 18);
		cowButton = AddButton (GS(LanguageManager.StringKey.MHNP_COW_BUTTON), 19);
        ironButton = AddButton(GS(LanguageManager.StringKey.MHNP_IRON_BUTTON), 7);
		bolasButton = AddButton(GS(LanguageManager.StringKey.MHNP_BOLAS_BUTTON), 8);
		steelButton = AddButton(GS(LanguageManager.StringKey.MHNP_STEEL_BUTTON), 9);
		coalButton = AddButton(GS(LanguageManager.StringKey.MHNP_COAL_BUTTON), 10);

		bulletsButton = AddButton(GS(LanguageManager.StringKey.MHNP_BULLET_BUTTON), 11);
		grenadeButton = AddButton(GS(LanguageManager.StringKey.MHNP_GRENADE_BUTTON), 12);
		batteryButton = AddButton(GS(LanguageManager.StringKey.MHNP_BATTERY_BUTTON), 13);

		alienalloyButton = AddButton(GS(LanguageManager.StringKey.MHNP_ALIEN_ALLOY_BUTTON), 14);
		katanaButton = AddButton(GS(LanguageManager.StringKey.MHNP_KATANA_BUTTON), 15);
		cannonBallButton = AddButton(GS(LanguageManager.StringKey.MHNP_CANNON_BALL_BUTTON), 20);

        // Every trade starts hidden and only Update can reveal it. A trade with no matching check
        // in Update would never appear.
        compassButton.isVisible = false;
        scaleButton.isVisible = false;
        teethButton.isVisible = false;

        leatherButton.isVisible = false;
        curedmeatButton.isVisible = false;

        ironButton.isVisible = false;
		bolasButton.isVisible = false;
		steelButton.isVisible = false;
		coalButton.isVisible = false;

		bulletsButton.isVisible = false;
		grenadeButton.isVisible = false;
		batteryButton.isVisible = false;

		alienalloyButton.isVisible = false;
		katanaButton.isVisible = false;

		cornButton.isVisible = false;
		chickenButton.isVisible = false;
		roosterButton.isVisible = false;
		cowButton.isVisible = false;
		cannonBallButton.isVisible = false;

    }

    /// <summary>
    /// Runs every frame and only sets visibility to true. A check that passed earlier repeats
    /// harmlessly, and no condition here can hide a trade again.
    /// </summary>
    void Update()
    {
        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.COMPASS_AVAILABLE_TO_BUY))
        {
            compassButton.isVisible = true;
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_SCALE))
        {
            scaleButton.isVisible = true;
        }
         if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_TEETH))
        {
            teethButton.isVisible = true;
        }
        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_LEATHER))
        {
            leatherButton.isVisible = true;
        }
         if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CURED_MEAT))
        {
            curedmeatButton.isVisible = true;
        }

		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_IRON))
		{
			ironButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BOLAS))
		{
			bolasButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_STEEL))
		{
			steelButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_COAL))
		{
			coalButton.isVisible = true;
		}

		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BULLET))
		{
			bulletsButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_GRANADE))
		{
			grenadeButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BATTERY))
		{
			batteryButton.isVisible = true;
		}

		// Alien alloy appears as soon as either event is recorded: the star ship being found or
		// alloy first being obtained.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.STAR_SHIP_FOUND)|| EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_ALIEN_ALLOY))
		{
			alienalloyButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_KATANA))
		{
			katanaButton.isVisible = true;
		}
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_KATANA))
		{
			katanaButton.isVisible = true;
		}

		// The comparison is strictly greater than 100, so an accumulated wood count of exactly 100
		// keeps corn hidden and 101 reveals it.
		if (SilentForestManager.Instance.totalWoodCountAccumulated > 100)
		{
			cornButton.isVisible = true;
		}
		// Hens and roosters share one unlock, and both are priced in corn in ReactToButtonTap.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CORN))
		{
			roosterButton.isVisible = true;
			chickenButton.isVisible = true;
		}
		// Cows are revealed by this egg event, and their price includes 50 eggs.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIEST_EGG))
		{
			cowButton.isVisible = true;
		}
		// Cannon balls need the cannon event, and their price includes steel, milk and eggs.
		if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CANNON))
		{
			cannonBallButton.isVisible = true;
		}


    }

    /// <summary>
    /// Dispatches a tap by button id. Id 1 returns to the main view, id 2 is the one-off compass
    /// trade, ids 3 to 20 are repeatable purchases, and any other id does nothing. Each BuyItem
    /// call passes the item label, the supply being bought, three quantity choices and the supplies
    /// it costs.
    /// </summary>
    public override void ReactToButtonTap(int num)
    {


        switch (num)
        {

                case 1:
                GameManagerScript.Instance.LoadMainView(this.gameObject);
                break;

                case 2:
                // The compass can be traded only once. After COMPASS_IS_BOUGHT is recorded, a
                // refusal notification is shown instead of a second trade.
                if (EventManager.Instance.IsEventDone(EventManager.DREVENT.COMPASS_IS_BOUGHT))
                {
                    NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.MHNP_CANT_TRADE_COMPASS), false);

                }
                else
                {
                    // The COMPASS_IS_BOUGHT event passed in the list below is the same event the
                    // check above tests, which ties this trade to its one-time guard. The price is
                    // 400 fur, 25 scales and 10 teeth.
                    SupplyManager.Instance.BuildItem(GS(LanguageManager.StringKey.MHNP_COMPASS), new Dictionary<SupplyManager.SUPPLY, int>() 
                    {

                        {SupplyManager.SUPPLY.FUR, 400},                
                    {SupplyManager.SUPPLY.SCALE, 25},
                    {SupplyManager.SUPPLY.TEETH, 10}
                },
                    new List<EventManager.DREVENT>() { EventManager.DREVENT.COMPASS_IS_BOUGHT }, GS(LanguageManager.StringKey.MHNP_TRADED_COMPASS));
                }
                break;

                case 3:
                // Scales, teeth, leather and cured meat follow one pattern: quantities of 1, 10 or
                // 50 against a single cost of 30. The cost is fur for most of them and meat for
                // cured meat.
                SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_SCALES), SupplyManager.SUPPLY.SCALE, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
                    {SupplyManager.SUPPLY.FUR, 30}});
                break;

                case 4:
                SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_TEETH), SupplyManager.SUPPLY.TEETH, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
                    {SupplyManager.SUPPLY.FUR, 30}});
                break;


                case 5:
                SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_LEATHER), SupplyManager.SUPPLY.LEATHER, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
                    {SupplyManager.SUPPLY.FUR, 30}});
                break;


                case 6:
                SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_CURED_MEAT), SupplyManager.SUPPLY.CURED_MEAT, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
                    {SupplyManager.SUPPLY.MEAT, 30}});
                break;

                case 7:
                // Iron, steel and coal add scales or teeth to the fur cost, and bolas cost teeth
                // only.
                SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_IRON), SupplyManager.SUPPLY.IRON, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
                    {SupplyManager.SUPPLY.FUR, 30},
                    {SupplyManager.SUPPLY.SCALE, 5}
                });
                break;
			case 8:
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_BOLAS), SupplyManager.SUPPLY.BOLAS, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.TEETH, 10}
				});
				break;
			case 9:
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_STEEL), SupplyManager.SUPPLY.STEEL, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.FUR, 30},
					{SupplyManager.SUPPLY.SCALE, 5},
					{SupplyManager.SUPPLY.TEETH, 5}
				});
				break;
			case 10:
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_COAL), SupplyManager.SUPPLY.COAL, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.FUR, 30},
					{SupplyManager.SUPPLY.TEETH, 5}
				});
				break;
			case 11:
				// Bullets, grenades and batteries are priced only in scales and teeth, with no
				// fur.
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_BULLET), SupplyManager.SUPPLY.BULLET, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.SCALE, 10}
				});
				break;
			case 12:
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_GRENADE), SupplyManager.SUPPLY.GRANADE, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.SCALE, 30},
					{SupplyManager.SUPPLY.TEETH, 10}
				});
				break;
			case 13:
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_BATTERY), SupplyManager.SUPPLY.BATTERY, new List<int>() { 1, 10, 50 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.SCALE, 10},
					{SupplyManager.SUPPLY.TEETH, 10}
				});
				break;
			case 14:
				// Alien alloy and katana use the smaller quantity set of 1, 5 or 10. At 1000,
				// alien alloy carries the largest fur cost in this view.
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_ALIEN_ALLOY), SupplyManager.SUPPLY.ALIEN_ALLOY, new List<int>() { 1, 5, 10 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.FUR, 1000},
					{SupplyManager.SUPPLY.SCALE, 75},
					{SupplyManager.SUPPLY.TEETH, 30}
				});
				break;
			case 15:
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_KATANA), SupplyManager.SUPPLY.KATANA, new List<int>() { 1, 5, 10 }, new Dictionary<SupplyManager.SUPPLY, int>() { 
					{SupplyManager.SUPPLY.SCALE, 50},
					{SupplyManager.SUPPLY.TEETH, 25}
				});
				break;

			case 16:
				// Corn is offered in lots of 100, 500 or 1000 against a cost of 1 fur. Those lot
				// sizes line up with the 500, 1000 and 1500 corn that hens, roosters and cows
				// cost.
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_CORN_SEEDS), SupplyManager.SUPPLY.CORN, new List<int> () { 100, 500, 1000 }, new Dictionary<SupplyManager.SUPPLY, int> () {
					{ SupplyManager.SUPPLY.FUR, 1 }
				});
				break;

			case 17:
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_HEN), SupplyManager.SUPPLY.HEN, new List<int> () { 1, 5, 10 }, new Dictionary<SupplyManager.SUPPLY, int> () {
					{ SupplyManager.SUPPLY.CORN, 500 },
					{ SupplyManager.SUPPLY.FUR, 25 },
				});
				break;
			case 18:
				// Roosters, cows and cannon balls limit the quantity choices to 1, 3 or 5.
				SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_ROOSTER), SupplyManager.SUPPLY.ROOSTER, new List<int> () { 1, 3, 5 }, new Dictionary<SupplyManager.SUPPLY, int> () {
					{ SupplyManager.SUPPLY.CORN, 1000},
					{ SupplyManager.SUPPLY.FUR, 50},
				});
				break;
		case 19:
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_COW), SupplyManager.SUPPLY.COW, new List<int>() { 1, 3, 5 }, new Dictionary<SupplyManager.SUPPLY, int> () {
					{ SupplyManager.SUPPLY.CORN, 1500},
					{ SupplyManager.SUPPLY.EGG, 50},
				});
				break;
		case 20:
			// Cannon balls draw on three supplies from different chains: steel, milk and eggs.
			SupplyManager.Instance.BuyItem(GS(LanguageManager.StringKey.MHNP_CANNON_BALL), SupplyManager.SUPPLY.CANNON_BALL, new List<int>() { 1, 3, 5 }, new Dictionary<SupplyManager.SUPPLY, int> () {
					{ SupplyManager.SUPPLY.STEEL, 5},
					{ SupplyManager.SUPPLY.MILK, 5},
					{ SupplyManager.SUPPLY.EGG, 10},
				});
				break;


            // Any id not listed above, such as 0 or 21, is ignored.
            default:
                break;

        }
            
    }

}
