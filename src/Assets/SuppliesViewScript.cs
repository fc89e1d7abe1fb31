/*
 * Shows the player's stock of each supply as labelled buttons that appear one by one as game
 * progress unlocks them. Start creates every button through AddButton with a title and a colour
 * group number, then hides them all. On each call, Update asks EventManager whether each button's
 * matching event is done. Once it is, Update shows that button and rewrites its text as the
 * localized name, a newline and the current count from SupplyManager. ActivateButton takes a
 * button transform, a title and a colour number and attaches a white-text ColoredLabelScript sized
 * by the language's font multiplier.
 */
using UnityEngine;

public class SuppliesViewScript : BuilderViewScript
{
    /// <summary>
    /// Raw materials, created with colour group 1; wood is the only supply shown without waiting
    /// for an event.
    /// </summary>
    private ButtonScript woodButton;
    private ButtonScript furButton;
    private ButtonScript meatButton;
    private ButtonScript scaleButton;
    private ButtonScript teethButton;
    private ButtonScript clothButton;

    /// <summary>
    /// Farm supplies, also created with colour group 1. Their counts are read through
    /// GetSupplyCount rather than the supplies indexer.
    /// </summary>
    private ButtonScript cornButton;
    private ButtonScript henButton;
    private ButtonScript roosterButton;
    private ButtonScript eggButton;
    private ButtonScript cowButton;
    private ButtonScript milkButton;

    /// <summary>
    /// Processed materials, created with colour group 2.
    /// </summary>
    private ButtonScript leatherButton;
    private ButtonScript curedmeatButton;
    private ButtonScript ironButton;
    private ButtonScript coalButton;
    private ButtonScript steelButton;
    private ButtonScript sulpherButton;
    private ButtonScript alienAlloyButton;
    private ButtonScript jewelButton;

    /// <summary>
    /// Tools and weapons, created with colour group 3.
    /// </summary>
    private ButtonScript torchButton;
    private ButtonScript boneSpearButton;
    private ButtonScript bolasButton;
    private ButtonScript ironSwordButton;
    private ButtonScript steelSwordButton;
    private ButtonScript katanaButton;
    private ButtonScript rifleButton;
    private ButtonScript bulletButton;
    private ButtonScript carbineButton;
    private ButtonScript batteryButton;
    private ButtonScript granadeButton;

    /// <summary>
    /// Cannon supplies, created with colour group 3 and read through GetSupplyCount like the farm
    /// group.
    /// </summary>
    private ButtonScript cannonButton;
    private ButtonScript cannonBallButton;

    // Use this for initialization
    public override void Start()
    {
        // Runs first so the base view's layout values, such as topLeft, padding and buttonSize,
        // are available for the line below.
        base.Start();

        //--init button holder dimensions
        initialButtonY = topLeft.y - 2 * padding - buttonSize.y;

        // Each AddButton result is kept in a field so Update can later toggle its visibility and
        // replace its text.
        woodButton = AddButton("wood", 1);
        furButton = AddButton("fur", 1);
        meatButton = AddButton("meat", 1);
        scaleButton = AddButton("scales", 1);
        teethButton = AddButton("teeth", 1);
        clothButton = AddButton("cloth", 1);

        // Update replaces the titles given here with the localized name and count once each
        // button's event is done, so the creation title only stands until then.
        cornButton = AddButton("wood", 1);
        henButton = AddButton("fur", 1);
        roosterButton = AddButton("meat", 1);
        eggButton = AddButton("scales", 1);
        cowButton = AddButton("teeth", 1);
        milkButton = AddButton("cloth", 1);

        leatherButton = AddButton("leather", 2);
        curedmeatButton = AddButton("cu.meat", 2);
        ironButton = AddButton("iron", 2);
        coalButton = AddButton("coal", 2);
        steelButton = AddButton("steel", 2);
        sulpherButton = AddButton("sulpher", 2);
        alienAlloyButton = AddButton("alien alloy", 2);
        jewelButton = AddButton("jewels", 2);

        torchButton = AddButton("torch", 3);
        boneSpearButton = AddButton("bone spear", 3);
        bolasButton = AddButton("bolas", 3);
        ironSwordButton = AddButton("iron sword", 3);
        steelSwordButton = AddButton("steel sword", 3);
        katanaButton = AddButton("katana", 3);
        rifleButton = AddButton("rifle", 3);
        bulletButton = AddButton("bullets", 3);
        carbineButton = AddButton("carbine", 3);
        batteryButton = AddButton("battery", 3);
        granadeButton = AddButton("grenade", 3);

        cannonButton = AddButton("cannon", 3);
        cannonBallButton = AddButton("cannon ball", 3);

        // Every button starts hidden; Update reveals each one, and wood is revealed on the first
        // Update call.
        woodButton.isVisible = false;
        furButton.isVisible = false;
        meatButton.isVisible = false;
        scaleButton.isVisible = false;
        teethButton.isVisible = false;
        clothButton.isVisible = false;

        cornButton.isVisible = false;
        henButton.isVisible = false;
        roosterButton.isVisible = false;
        eggButton.isVisible = false;
        cowButton.isVisible = false;
        milkButton.isVisible = false;

        leatherButton.isVisible = false;
        curedmeatButton.isVisible = false;
        ironButton.isVisible = false;
        coalButton.isVisible = false;
        steelButton.isVisible = false;
        sulpherButton.isVisible = false;
        alienAlloyButton.isVisible = false;
        jewelButton.isVisible = false;


        torchButton.isVisible = false;
        boneSpearButton.isVisible = false;
        bolasButton.isVisible = false;
        ironSwordButton.isVisible = false;
        steelSwordButton.isVisible = false;
        katanaButton.isVisible = false;
        rifleButton.isVisible = false;
        bulletButton.isVisible = false;
        carbineButton.isVisible = false;
        batteryButton.isVisible = false;
        granadeButton.isVisible = false;

        cannonButton.isVisible = false;
        cannonBallButton.isVisible = false;

    }

    /// <summary>
    /// Does nothing here; the buttons are built in Start and refreshed in Update.
    /// </summary>
    public override void initialiseButtons()
    {
    }

    /// <summary>
    /// The text is rebuilt on every call, so the counts follow SupplyManager without any change
    /// notification. Nothing in this method sets isVisible back to false, so a revealed button
    /// stays visible.
    /// </summary>
    private void Update()
    {
        // Wood has no event check, so it is revealed and its count shown on the first call
        // whatever the game state.
        woodButton.isVisible = true;
        woodButton.text = GS(LanguageManager.StringKey.SUP_WOOD_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD];

        // IsEventDone gates each of the remaining supplies; until its event is done, the button
        // keeps its hidden state from Start and its text is not touched.
        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_FUR))
        {
            furButton.isVisible = true;
            // The label is the localized name from GS, a newline and the count, so a fur stock of
            // 12 reads as the fur name on one line and 12 on the next.
            furButton.text = GS(LanguageManager.StringKey.SUP_FUR_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.FUR];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_MEAT))
        {
            meatButton.isVisible = true;
            meatButton.text = GS(LanguageManager.StringKey.SUP_MEAT_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.MEAT];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_SCALE))
        {
            scaleButton.isVisible = true;
            scaleButton.text = GS(LanguageManager.StringKey.SUP_SCALES_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.SCALE];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_TEETH))
        {
            teethButton.isVisible = true;
            teethButton.text = GS(LanguageManager.StringKey.SUP_TEETH_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.TEETH];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CLOTH))
        {
            clothButton.isVisible = true;
            clothButton.text = GS(LanguageManager.StringKey.SUP_CLOTH_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.CLOTH];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CORN))
        {
            cornButton.isVisible = true;
            // Uses GetSupplyCount instead of indexing supplies directly, as the other farm and
            // cannon entries do.
            cornButton.text = GS(LanguageManager.StringKey.SUP_CORN_SEED_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.CORN);
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CHICKEN))
        {
            henButton.isVisible = true;
            henButton.text = GS(LanguageManager.StringKey.SUP_HENS_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.HEN);
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_ROOSTER))
        {
            roosterButton.isVisible = true;
            roosterButton.text = GS(LanguageManager.StringKey.SUP_ROOSTERS_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.ROOSTER);
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIEST_EGG))
        {
            eggButton.isVisible = true;
            eggButton.text = GS(LanguageManager.StringKey.SUP_EGGS_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.EGG);
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_COW))
        {
            cowButton.isVisible = true;
            cowButton.text = GS(LanguageManager.StringKey.SUP_COWS_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.COW);
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_MILK))
        {
            milkButton.isVisible = true;
            milkButton.text = GS(LanguageManager.StringKey.SUP_MILKBAGS_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.MILK);
        }

        // From here to jewels the pattern is the same as the raw materials: event check, then the
        // count read straight from the supplies indexer.
        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_LEATHER))
        {
            leatherButton.isVisible = true;
            leatherButton.text = GS(LanguageManager.StringKey.SUP_LEATHER_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.LEATHER];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CURED_MEAT))
        {
            curedmeatButton.isVisible = true;
            curedmeatButton.text = GS(LanguageManager.StringKey.SUP_CURED_MEAT) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.CURED_MEAT];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_IRON))
        {
            ironButton.isVisible = true;
            ironButton.text = GS(LanguageManager.StringKey.SUP_IRON_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.IRON];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_COAL))
        {
            coalButton.isVisible = true;
            coalButton.text = GS(LanguageManager.StringKey.SUP_COAL_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.COAL];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_STEEL))
        {
            steelButton.isVisible = true;
            steelButton.text = GS(LanguageManager.StringKey.SUP_STEEL_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.STEEL];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_SULPHER))
        {
            sulpherButton.isVisible = true;
            sulpherButton.text = GS(LanguageManager.StringKey.SUP_SULPHER_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.SULPHER];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_ALIEN_ALLOY))
        {
            alienAlloyButton.isVisible = true;
            alienAlloyButton.text = GS(LanguageManager.StringKey.SUP_ALIEN_ALLOY_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.ALIEN_ALLOY];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_JEWEL))
        {
            jewelButton.isVisible = true;
            jewelButton.text = GS(LanguageManager.StringKey.SUP_JEWELS_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.JEWEL];
        }

        // Tools and weapons follow the same event-then-count pattern. Each button has its own
        // DREVENT and SUPPLY pair, so adding an item means adding a field, an AddButton call, a
        // hide in Start and a block here.
        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_TORCH))
        {
            torchButton.isVisible = true;
            torchButton.text = GS(LanguageManager.StringKey.SUP_TORCH_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.TORCH];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BONESPEAR))
        {
            boneSpearButton.isVisible = true;
            boneSpearButton.text = GS(LanguageManager.StringKey.SUP_BONESPEAR_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BONE_SPEAR];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BOLAS))
        {
            bolasButton.isVisible = true;
            bolasButton.text = GS(LanguageManager.StringKey.SUP_BOLAS_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BOLAS];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_IRON_SWORD))
        {
            ironSwordButton.isVisible = true;
            ironSwordButton.text = GS(LanguageManager.StringKey.SUP_IRON_SWORD_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.IRON_SWORD];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_STEEL_SWORD))
        {
            steelSwordButton.isVisible = true;
            steelSwordButton.text = GS(LanguageManager.StringKey.SUP_STEEL_SWORD_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.STEEL_SWORD];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_KATANA))
        {
            katanaButton.isVisible = true;
            katanaButton.text = GS(LanguageManager.StringKey.SUP_KATANA_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.KATANA];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_RIFLE))
        {
            rifleButton.isVisible = true;
            rifleButton.text = GS(LanguageManager.StringKey.SUP_RIFLE_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.RIFLE];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BULLET))
        {
            bulletButton.isVisible = true;
            bulletButton.text = GS(LanguageManager.StringKey.SUP_BULLETS_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BULLET];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CARBINE))
        {
            carbineButton.isVisible = true;
            carbineButton.text = GS(LanguageManager.StringKey.SUP_CARBINE_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.CARBINE];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_BATTERY))
        {
            batteryButton.isVisible = true;
            batteryButton.text = GS(LanguageManager.StringKey.SUP_BATTERY_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.BATTERY];
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_GRANADE))
        {
            granadeButton.isVisible = true;
            granadeButton.text = GS(LanguageManager.StringKey.SUP_GRANADE_BUTTON) + "\n" + SupplyManager.Instance.supplies[SupplyManager.SUPPLY.GRANADE];
        }

        // The cannon and cannon ball counts come from GetSupplyCount, like the farm supplies.
        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CANNON))
        {
            cannonButton.isVisible = true;
            cannonButton.text = GS(LanguageManager.StringKey.SUP_CANNON_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.CANNON);
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_CANNON_BALL))
        {
            cannonBallButton.isVisible = true;
            cannonBallButton.text = GS(LanguageManager.StringKey.SUP_CANNON_BALLS_BUTTON) + "\n" + SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.CANNON_BALL);
        }
    }

    /// <summary>
    /// The switch accepts colour numbers 1 to 4, but every case and the default leave
    /// buttonColorVal black, so every button gets the same background colour whatever number
    /// AddButton received.
    /// </summary>
    public override ButtonScript ActivateButton(Transform button, string buttonTitle, int buttonColor)
    {
        Color buttonColorVal = Color.black;
        switch (buttonColor)
        {
            case 1:
                buttonColorVal = Color.black;
                break;
            case 2:
                buttonColorVal = Color.black;
                break;
            case 3:
                buttonColorVal = Color.black;
                break;
            case 4:
                buttonColorVal = Color.black;
                break;
        }

        // The returned ColoredLabelScript is what callers keep as the ButtonScript, so its
        // isVisible and text are what Update changes.
        ColoredLabelScript labelScript = AddColoredLabelScript(button, buttonTitle, buttonColorVal);
        // The font size scales with the current language; for example, a multiplier of 1.5 gives
        // 0.042 × 1.5 = 0.063.
        labelScript.fontSize = 0.042f * LanguageManager.Instance.fontSizeMultiplier;
        // White text is forced both normally and in the roar state, so labels stay readable
        // against the black button colour set above.
        labelScript.forcedFontColor = Color.white;
        labelScript.forcedFontColorOnRoar = Color.white;

        return labelScript;
    }


    /// <summary>
    /// Draws nothing; the buttons are shown through the ColoredLabelScript objects, not through
    /// this callback.
    /// </summary>
    void OnGUI()
    {
    }
}
