/*
 * Keeps the player's count of every SUPPLY kind in one serializable dictionary that is stored in a
 * file under the persistent data path. Start fills the localized name table and then loads or
 * seeds the counts. Every later add, remove or exchange reads and writes that same dictionary and
 * names items through the name table. Adding a positive amount also raises a first-find event in
 * EventManager. Once the thieves event is set, a coroutine takes fur, wood and meat every two
 * seconds until the caught event is set. BuildItem and BuyItem turn cost tables into alert buttons
 * that carry the amounts to move.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Scene component reached through the static Instance; nameDictionary must be filled before any
/// method that builds a message or button title, since they all index it by SUPPLY.
/// </summary>
public class SupplyManager : BaseManager 
{
    /// <summary>
    /// Set in Awake to the most recently awakened component; a second copy only logs an error and
    /// then replaces the first.
    /// </summary>
    public static SupplyManager Instance;

    /// <summary>
    /// AllSupplies returns the kinds in this same order, and ReloadNameDictionaty gives each member
    /// a name, so a new member needs an entry in both or lookups on it will throw.
    /// </summary>
    public enum SUPPLY
    {
        WOOD,
        FUR,
        MEAT,
        SCALE,
        TEETH,
        CLOTH,
        BAIT,
        LEATHER,
        CURED_MEAT,
        IRON,
        COAL,
        STEEL,
        SULPHER,
        ALIEN_ALLOY,
        JEWEL,
        TORCH,
        BONE_SPEAR,
        BOLAS,
        IRON_SWORD,
        STEEL_SWORD,
	    KATANA,
	    RIFLE,
        BULLET,
	    CARBINE,
	    BATTERY,
	    GRANADE,
        CANNON,
        CANNON_BALL,
        HEN,
        ROOSTER,
        COW,
        EGG,
        CORN,
        MILK
    }

    /// <summary>
    /// Keys may be missing, for example for kinds not seeded by LoadData; GetSupplyCount inserts a
    /// zero for them on first read, so read that way rather than indexing directly. LoadData swaps
    /// in a whole new object, so references held from before go stale.
    /// </summary>
    public SerializableDictionary<SUPPLY, int> supplies;
    /// <summary>
    /// Bare file name; LoadData, SaveData and DeleteData each join it to
    /// Application.persistentDataPath, so all three use the same file.
    /// </summary>
    private string filePath = "supplies.dat";

    /// <summary>
    /// Filled by ReloadNameDictionaty with one entry for every SUPPLY member; message and title
    /// code indexes it without a check.
    /// </summary>
    public Dictionary<SUPPLY, string> nameDictionary;

    // Use this for initialization
    void Awake()
    {
        // The duplicate is only logged; execution carries on and the newer component becomes
        // Instance.
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of GameManagerScript!");
        }
        Instance = this;
    }

    /// <summary>
    /// Builds a new dictionary on every call instead of adding to the old one, so it can be run
    /// again to pick up the current language's strings without duplicate-key errors from Add.
    /// </summary>
    public void ReloadNameDictionaty()
    {
        nameDictionary = new Dictionary<SUPPLY, string>();
        nameDictionary.Add(SUPPLY.WOOD, GS(LanguageManager.StringKey.SM_WOOD));
        nameDictionary.Add(SUPPLY.FUR, GS(LanguageManager.StringKey.SM_FUR));
        nameDictionary.Add(SUPPLY.MEAT, GS(LanguageManager.StringKey.SM_MEAT));
        nameDictionary.Add(SUPPLY.SCALE, GS(LanguageManager.StringKey.SM_SCALES));
        nameDictionary.Add(SUPPLY.TEETH, GS(LanguageManager.StringKey.SM_TEETH));
        nameDictionary.Add(SUPPLY.CLOTH, GS(LanguageManager.StringKey.SM_CLOTH));
        nameDictionary.Add(SUPPLY.BAIT, GS(LanguageManager.StringKey.SM_BAITS));
        nameDictionary.Add(SUPPLY.LEATHER, GS(LanguageManager.StringKey.SM_LEATHER));
        nameDictionary.Add(SUPPLY.CURED_MEAT, GS(LanguageManager.StringKey.SM_CUREDMEAT));
        nameDictionary.Add(SUPPLY.IRON, GS(LanguageManager.StringKey.SM_IRON));
        nameDictionary.Add(SUPPLY.COAL, GS(LanguageManager.StringKey.SM_COAL));
        nameDictionary.Add(SUPPLY.STEEL, GS(LanguageManager.StringKey.SM_STEEL));
        nameDictionary.Add(SUPPLY.SULPHER, GS(LanguageManager.StringKey.SM_SULPHER));
        nameDictionary.Add(SUPPLY.ALIEN_ALLOY, GS(LanguageManager.StringKey.SM_ALIENALLOY));
        nameDictionary.Add(SUPPLY.JEWEL, GS(LanguageManager.StringKey.SM_JEWEL));
        nameDictionary.Add(SUPPLY.TORCH, GS(LanguageManager.StringKey.SM_TORCH));
        nameDictionary.Add(SUPPLY.BONE_SPEAR, GS(LanguageManager.StringKey.SM_BONESPEAR));
        nameDictionary.Add(SUPPLY.BOLAS, GS(LanguageManager.StringKey.SM_BOLAS));
        nameDictionary.Add(SUPPLY.IRON_SWORD, GS(LanguageManager.StringKey.SM_IRON_SWORD));
        nameDictionary.Add(SUPPLY.STEEL_SWORD, GS(LanguageManager.StringKey.SM_STEEL_SWORD));
        nameDictionary.Add(SUPPLY.KATANA, GS(LanguageManager.StringKey.SM_KATANA));
        nameDictionary.Add(SUPPLY.RIFLE, GS(LanguageManager.StringKey.SM_RIFLE));
        nameDictionary.Add(SUPPLY.BULLET, GS(LanguageManager.StringKey.SM_BULLET));
        nameDictionary.Add(SUPPLY.CARBINE, GS(LanguageManager.StringKey.SM_CARBINE));
        nameDictionary.Add(SUPPLY.BATTERY, GS(LanguageManager.StringKey.SM_BATTERY));
        nameDictionary.Add(SUPPLY.GRANADE, GS(LanguageManager.StringKey.SM_GRANADE));
        nameDictionary.Add(SUPPLY.CANNON, GS(LanguageManager.StringKey.SM_CANNON));
        nameDictionary.Add(SUPPLY.CANNON_BALL, GS(LanguageManager.StringKey.SM_CANNON_BALL));
        nameDictionary.Add(SUPPLY.HEN, GS(LanguageManager.StringKey.SM_HEN));
        nameDictionary.Add(SUPPLY.ROOSTER, GS(LanguageManager.StringKey.SM_ROOSTER));
        nameDictionary.Add(SUPPLY.COW, GS(LanguageManager.StringKey.SM_COW));
        nameDictionary.Add(SUPPLY.EGG, GS(LanguageManager.StringKey.SM_EGGS));
        nameDictionary.Add(SUPPLY.CORN, GS(LanguageManager.StringKey.SM_CORN_SEEDS));
        nameDictionary.Add(SUPPLY.MILK, GS(LanguageManager.StringKey.SM_MILK_PACKS));
    }

    // Use this for initialization
    void Start () 
    {
        // Names are built before the stock is loaded so that any add or remove made after Start
        // can format its message.
        ReloadNameDictionaty();
        LoadData();
    }

    /// <summary>
    /// Runs every frame. Setting THIEVES_HAVE_STARTED right after starting the coroutine makes the
    /// third test false on the next frame, so only one theft coroutine is started per game state.
    /// </summary>
    void Update()
    {
        if(
            EventManager.Instance.IsEventDone(EventManager.DREVENT.THIEVES_ARE_THERE) &&
            !EventManager.Instance.IsEventDone(EventManager.DREVENT.CAUGHT_THEIF) &&
            !EventManager.Instance.IsEventDone(EventManager.DREVENT.THIEVES_HAVE_STARTED)
        )
        {
            StartCoroutine(StealTheif());
            EventManager.Instance.SetEventDone(EventManager.DREVENT.THIEVES_HAVE_STARTED);
        }
    }

    /// <summary>
    /// Checks the caught event at the top of each round, then waits two seconds and then steals. A
    /// catch made during the wait therefore still lets that round's theft run before the loop
    /// exits.
    /// </summary>
    IEnumerator StealTheif()
    {
        while(true)
        {
            if(EventManager.Instance.IsEventDone(EventManager.DREVENT.CAUGHT_THEIF))
            {
                break;
            }

            yield return new WaitForSeconds(2f);
            Dictionary<SUPPLY, int> dict = new Dictionary<SUPPLY, int>();
            // Each kind goes in its own RemoveStock call because RemoveStock is all-or-nothing:
            // with one wood and no fur, a combined call would take nothing, while separate calls
            // still take the wood. Running out therefore never drives a count below zero here.
            dict.Add(SUPPLY.FUR, 1);   
            RemoveStock(dict, false);

            dict = new Dictionary<SUPPLY, int>();
            dict.Add(SUPPLY.WOOD, 1);
            RemoveStock(dict, false);

            dict = new Dictionary<SUPPLY, int>();
            dict.Add(SUPPLY.MEAT, 1);
            RemoveStock(dict, false);
        }
    }

    /// <summary>
    /// Copies the plain dictionary into a SerializableDictionary and forwards to the overload that
    /// does the work.
    /// </summary>
    public void AddToStock(Dictionary<SUPPLY, int> stocks, bool printTransaction)
    {
        var converted = new SerializableDictionary<SUPPLY, int>();
        foreach (KeyValuePair<SUPPLY, int> entry in stocks) 
        {
            converted[entry.Key] = entry.Value;
        }
        AddToStock(converted, printTransaction);
    }

    /// <summary>
    /// Same copy-and-forward; returns null on success or the shortfall message from the other
    /// overload.
    /// </summary>
    public string RemoveStock(Dictionary<SUPPLY, int>stocks, bool printTransaction)
    {
        var converted = new SerializableDictionary<SUPPLY, int>();
        foreach (KeyValuePair<SUPPLY, int> entry in stocks) 
        {
            converted[entry.Key] = entry.Value;
        }
        return RemoveStock(converted, printTransaction);
    }

    /// <summary>
    /// Copies both tables and forwards; true means the exchange was made.
    /// </summary>
    public bool ExchangeStock(Dictionary<SUPPLY, int> stockSelling, Dictionary<SUPPLY, int> stockBuying, bool printTransaction)
    {
        var convertedStockSelling = new SerializableDictionary<SUPPLY, int>();
        foreach (KeyValuePair<SUPPLY, int> entry in stockSelling) 
        {
            convertedStockSelling[entry.Key] = entry.Value;
        }
        var convertedStockBuying = new SerializableDictionary<SUPPLY, int>();
        foreach (KeyValuePair<SUPPLY, int> entry in stockBuying) 
        {
            convertedStockBuying[entry.Key] = entry.Value;
        }
        return ExchangeStock(convertedStockSelling, convertedStockBuying, printTransaction);
    }

    /// <summary>
    /// Every entry is added to the count, but only positive amounts are named in the message and
    /// trigger UnlockSupplyItem; a negative amount lowers the count with no check. Example: {WOOD:
    /// 3, FUR: 0} raises wood by 3, leaves fur as it is and builds the message "＋ 3 &lt;wood
    /// name&gt; ".
    /// </summary>
    public void AddToStock(SerializableDictionary<SUPPLY, int> stocks, bool printTransaction)
    {
        string message = "＋";
        bool anyStockAdded = false;
        foreach(KeyValuePair<SUPPLY, int> stock in stocks)
        {
            if (stock.Value > 0) 
            {
                UnlockSupplyItem(stock.Key);
                anyStockAdded = true;
                message += (" " + stock.Value + " " + nameDictionary[stock.Key] + " ");
            }
            // GetSupplyCount supplies zero for a kind never seen before, so adding to a missing
            // key works.
            supplies[stock.Key] = GetSupplyCount(stock.Key) + stock.Value;
            // Wood also feeds SilentForestManager's running total, with the same signed amount,
            // zero and negative included.
            if(SUPPLY.WOOD == stock.Key) SilentForestManager.Instance.totalWoodCountAccumulated += stock.Value;
        }
        // No notification when nothing positive was added, even if printing was asked for.
        if (printTransaction && anyStockAdded) NotificationManager.Instance.AddNotification(message, false);
    }

    /// <summary>
    /// All-or-nothing: a first pass checks every entry and returns a message at the first shortfall
    /// without touching any count; only if all pass does the second pass subtract. Returns null on
    /// success, so callers test for null to know it worked.
    /// </summary>
    public string RemoveStock(SerializableDictionary<SUPPLY, int> stocks, bool printTransaction)
    {
        // Can you afford it?
        string message = GS(LanguageManager.StringKey.SM_LOST);
        foreach (KeyValuePair<SUPPLY, int> stock in stocks)
        {
            int supplyCount = GetSupplyCount(stock.Key);
            if (supplyCount < stock.Value)
            {
                // Failure text lists the whole cost, then the shortfall for the first short entry.
                // Example: cost {WOOD: 10} with 4 wood gives the cost line, then a new line with
                // the need text, 6, the wood name and the "more" text.
                string tempMsg = GS(LanguageManager.StringKey.SM_COSTS);
                foreach(KeyValuePair<SUPPLY, int> costEntry in stocks)
                {
                    tempMsg += (" " + costEntry.Value + " " + nameDictionary[costEntry.Key] + " ");
                }
                return tempMsg + "\n" + GS(LanguageManager.StringKey.SM_NEED) + " " + (stock.Value - supplyCount) + " " + nameDictionary[stock.Key] + " " + GS(LanguageManager.StringKey.SM_MORE);    
            }
        }

        // Remove!
        foreach(KeyValuePair<SUPPLY, int> stock in stocks)
        {
            // Indexing directly is safe here because the first pass called GetSupplyCount on every
            // key, which added any missing one.
            supplies[stock.Key] = supplies[stock.Key] - stock.Value;
            message += ("\n" + stock.Value + " " + nameDictionary[stock.Key] + " ");
        }
        // The message is built even when not printed; each removed kind goes on its own line after
        // the lost heading.
        if (printTransaction) NotificationManager.Instance.AddNotification(message, false);
        return null;
    }
    
    /// <summary>
    /// Unlike RemoveStock, a shortfall just returns false with no message and no change. On success
    /// the selling amounts are subtracted, then the buying amounts are added, and one notification
    /// sums up both.
    /// </summary>
    public bool ExchangeStock(SerializableDictionary<SUPPLY, int> stockSelling, SerializableDictionary<SUPPLY, int> stockBuying, bool printTransaction)
    {
        // Can you afford it?
        foreach (KeyValuePair<SUPPLY, int> stock in stockSelling)
        {
            int supplyCount = GetSupplyCount(stock.Key);
            if (supplyCount < stock.Value) return false;
        }

        // Remove!
        string removeMessage = GS(LanguageManager.StringKey.SM_SPENT);
        // Keys are present because the check loop above read each one through GetSupplyCount.
        foreach(KeyValuePair<SUPPLY, int> stock in stockSelling)
        {
            supplies[stock.Key] = supplies[stock.Key] - stock.Value;
            removeMessage += (" " + stock.Value + " " + nameDictionary[stock.Key] + " ");
        }
        // The "+" starts the second line, which holds what was received.
        removeMessage += ("\n+");

        // Add!
        string addMessage = "";
        bool lineBreakDone = false;
        foreach(KeyValuePair<SUPPLY, int> stock in stockBuying)
        {
            if (stock.Value > 0)
            {
                UnlockSupplyItem(stock.Key);
                // The length is tested before each item is appended, so the break comes after the
                // first item that takes the text past 25 characters, and only one break is ever
                // added.
                if(addMessage.Length > 25 && !lineBreakDone)
                {
                    addMessage += "\n";
                    lineBreakDone = true;
                }
                addMessage += (" " + stock.Value + " " + nameDictionary[stock.Key] + " ");
            }
            // As in AddToStock, non-positive amounts still change the count but are not named and
            // unlock nothing.
            supplies[stock.Key] = GetSupplyCount(stock.Key) + stock.Value;
        }
        // When the gained list needed a line break, the spent part and the "+" are dropped and
        // only the gained list is shown.
        if(lineBreakDone)
        {
            removeMessage = addMessage;
        }
        else
        {
            removeMessage += addMessage;   
        }
        if (printTransaction) NotificationManager.Instance.AddNotification(removeMessage, false);
        return true;
    }

    /// <summary>
    /// With no save file, starts a fresh table with 4 wood and zero for the listed kinds. CANNON,
    /// CANNON_BALL, HEN, ROOSTER, COW, EGG, CORN and MILK are not listed and stay absent until
    /// GetSupplyCount adds them as zero. Otherwise the whole table is read back from the file.
    /// </summary>
    void LoadData()
    {
        string path = Application.persistentDataPath + "/" + filePath;
	    FileInfo file = new FileInfo (path);
	    if (file == null || !file.Exists)
        {
            supplies = new SerializableDictionary<SUPPLY, int>();
            supplies[SUPPLY.WOOD] = 4;
            supplies[SUPPLY.FUR] = 0;
            supplies[SUPPLY.MEAT] = 0;
            supplies[SUPPLY.SCALE] = 0;
            supplies[SUPPLY.TEETH] = 0;
            supplies[SUPPLY.CLOTH] = 0;
            supplies[SUPPLY.BAIT] = 0;
            supplies[SUPPLY.LEATHER] = 0;
            supplies[SUPPLY.CURED_MEAT] = 0;
            supplies[SUPPLY.IRON] = 0;
            supplies[SUPPLY.COAL] = 0;
            supplies[SUPPLY.STEEL] = 0;
            supplies[SUPPLY.SULPHER] = 0;
            supplies[SUPPLY.ALIEN_ALLOY] = 0;
            supplies[SUPPLY.JEWEL] = 0;
            supplies[SUPPLY.TORCH] = 0;
            supplies[SUPPLY.BONE_SPEAR] = 0;
            supplies[SUPPLY.IRON_SWORD] = 0;
            supplies[SUPPLY.BOLAS] = 0;
            supplies[SUPPLY.STEEL_SWORD] = 0;
            supplies[SUPPLY.KATANA] = 0;
            supplies[SUPPLY.RIFLE] = 0;
            supplies[SUPPLY.BULLET] = 0;
            supplies[SUPPLY.CARBINE] = 0;
            supplies[SUPPLY.BATTERY] = 0;
            supplies[SUPPLY.GRANADE] = 0;
        }
        else
        {
            supplies = (SerializableDictionary<SUPPLY, int>) EasySerializer.DeserializeObjectFromFile(path);
        }
    }

    /// <summary>
    /// Writes the whole table, including any zero entries that GetSupplyCount has added, over the
    /// file that LoadData reads.
    /// </summary>
    public void SaveData()
    {
        string path = Application.persistentDataPath + "/" + filePath;
        EasySerializer.SerializeObjectToFile(supplies, path);
    }

    /// <summary>
    /// Removes only the file; the counts in memory stay until the next LoadData, which then seeds
    /// the defaults. File.Delete does not throw when the file is already gone.
    /// </summary>
    public void DeleteData()
    {
        string path = Application.persistentDataPath + "/" + filePath;
        File.Delete(path);
    }

    /// <summary>
    /// Maps each kind to its first-find event. WOOD has no branch and does nothing. It runs on
    /// every positive addition, not only the first, so the same event is set again each time.
    /// </summary>
    public void UnlockSupplyItem(SUPPLY item)
    {
        if (item == SUPPLY.FUR) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_FUR);
        }
        else if (item == SUPPLY.TEETH) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_TEETH);
        }
        else if (item == SUPPLY.SCALE) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_SCALE);
        }
        else if (item == SUPPLY.MEAT) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_MEAT);
        }
        else if (item == SUPPLY.CLOTH)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CLOTH);
        }
        else if (item == SUPPLY.BAIT) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BAIT);
        }
        else if (item == SUPPLY.LEATHER) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_LEATHER);
        }
        else if (item == SUPPLY.CURED_MEAT) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CURED_MEAT);
        }
        else if (item == SUPPLY.IRON) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_IRON);
        }
        else if (item == SUPPLY.COAL) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_COAL);
        }
        else if (item == SUPPLY.STEEL) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_STEEL);
        }
        else if (item == SUPPLY.SULPHER) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_SULPHER);
        }
        else if (item == SUPPLY.ALIEN_ALLOY) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_ALIEN_ALLOY);
        }
        else if (item == SUPPLY.JEWEL) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_JEWEL);
        }
        else if (item == SUPPLY.TORCH) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_TORCH);
        }
        else if (item == SUPPLY.BONE_SPEAR) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BONESPEAR);
        }
        else if (item == SUPPLY.BOLAS) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BOLAS);
        }
        else if (item == SUPPLY.IRON_SWORD) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_IRON_SWORD);
        }
        else if (item == SUPPLY.STEEL_SWORD) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_STEEL_SWORD);
        }
        else if (item == SUPPLY.KATANA) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_KATANA);
        }
        else if (item == SUPPLY.RIFLE) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_RIFLE);
        }
        else if (item == SUPPLY.BULLET) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BULLET);
        }
        else if (item == SUPPLY.CARBINE) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CARBINE);
        }
        else if (item == SUPPLY.BATTERY) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BATTERY);
        }
        else if (item == SUPPLY.GRANADE) 
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_GRANADE);
        }
        else if(item == SUPPLY.CORN)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CORN);
        }
        else if(item == SUPPLY.HEN)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CHICKEN);
        }
        else if(item == SUPPLY.ROOSTER)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_ROOSTER);
        }
        else if(item == SUPPLY.EGG)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIEST_EGG);
        }
        else if(item == SUPPLY.COW)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_COW);
        }
        else if(item == SUPPLY.MILK)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_MILK);
        }
        else if(item == SUPPLY.CANNON)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CANNON);
        }
        else if(item == SUPPLY.CANNON_BALL)
        {
            EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CANNON_BALL);
        }
    }

    /// <summary>
    /// Builds a one-option build dialog: the loop runs once with count 1, so the single button
    /// carries the unscaled cost in removeSupply along with the events and success text, and the
    /// cancel button gets tag 1. Nothing is removed here; the buttons only carry data for
    /// AlertManager.
    /// </summary>
    public void BuildItem(string itemName, Dictionary<SUPPLY, int> costPerItem, List<EventManager.DREVENT> eventsToBeUnlocked, string onSuccessNotification)
    {
        List<AlertButton> buttons = new List<AlertButton>();

        for (int i = 0; i < 1; i++) 
        {
            AlertButton button = new AlertButton();
            int count = 1;
            string finalMessage = string.Empty;
            Dictionary<SUPPLY, int> removeSupply = new Dictionary<SUPPLY, int>();
            foreach(KeyValuePair<SUPPLY, int> entry in costPerItem)
            {
                int cost = entry.Value * count;
                removeSupply[entry.Key] = cost;
                // The separator goes before every entry but the first.
                finalMessage += finalMessage.Length > 0 ? "‚ " : string.Empty;
                // Costs of 1000 or more are cut to one decimal with the kilo suffix: 2500 gives
                // 2500/100 = 25, then 25/10f = 2.5, so "2.5" plus the suffix. Integer division
                // truncates, so 1999 shows as 1.9.
                finalMessage += cost >= 1000 ? ((cost/100)/10f) + GS(LanguageManager.StringKey.SM_KILO) + " " : cost + " ";
                finalMessage += nameDictionary[entry.Key] + string.Empty;
            }
            button.title = "(" + finalMessage + ")";
            button.buttonTag = i;
            button.removeSupply = removeSupply;
            button.eventsToBeUnlocked = eventsToBeUnlocked;
            button.isDismisal = false;
            button.notification = onSuccessNotification;
            buttons.Add(button);
        }

        // Cancel button
        AlertButton cancelButton = new AlertButton(GS(LanguageManager.StringKey.SM_CANCEL), true, 1);
        buttons.Add(cancelButton);

        Alert alert = new Alert(AlertManager.ALERT_TYPE.BUILD_ALERT, GS(LanguageManager.StringKey.SM_BUILD) + " " + itemName, string.Empty, 5, buttons);
        AlertManager.Instance.ShowAlert(alert);
    }

    /// <summary>
    /// One button per bulk option, with tags 0 to n-1 and the cancel button at tag n. Each button
    /// scales every cost by its count and carries the purchase as a single-entry addSupply.
    /// Example: options [1, 10] with cost {FUR: 150} give buttons costing 150 and 1500 fur, shown
    /// as "150" and "1.5" plus the kilo suffix.
    /// </summary>
    public void BuyItem(string itemName, SUPPLY itemToPurchase, List<int> availableOptionsToBuyInBulk, Dictionary<SUPPLY, int> costPerItem)
    {
        List<AlertButton> buttons = new List<AlertButton>();

        for (int i = 0; i < availableOptionsToBuyInBulk.Count; i++) 
        {
            AlertButton button = new AlertButton();
            int count = availableOptionsToBuyInBulk[i];
            string finalMessage = string.Empty;
            Dictionary<SUPPLY, int> removeSupply = new Dictionary<SUPPLY, int>();
            foreach(KeyValuePair<SUPPLY, int> entry in costPerItem)
            {
                int cost = entry.Value * count;
                removeSupply[entry.Key] = cost;
                finalMessage += finalMessage.Length > 0 ? "‚ " : string.Empty;
                finalMessage += cost >= 1000 ? ((cost/100)/10f) + GS(LanguageManager.StringKey.SM_KILO) + " " : cost + " ";
                finalMessage += nameDictionary[entry.Key] + string.Empty;
            }
            button.title = GS(LanguageManager.StringKey.SM_BUY) + " " + count + "\n(" + finalMessage + ")";
            button.buttonTag = i;
            button.removeSupply = removeSupply;
            button.addSupply = new Dictionary<SUPPLY, int>{{itemToPurchase, count}};
            button.isDismisal = false;
            buttons.Add(button);
        }

        // Cancel button
        AlertButton cancelButton = new AlertButton(GS(LanguageManager.StringKey.SM_CANCEL), true, availableOptionsToBuyInBulk.Count);
        buttons.Add(cancelButton);

        // Uses the transaction alert type, where BuildItem uses the build type, so AlertManager
        // can treat the two dialogs differently.
        Alert alert = new Alert(AlertManager.ALERT_TYPE.EVENT_ALERT_TRANSACTION, GS(LanguageManager.StringKey.SM_BUY) + " " + itemName, string.Empty, 5, buttons);
        AlertManager.Instance.ShowAlert(alert);
    }

    /// <summary>
    /// Sums unit weight times count; any kind not listed, such as wood or meat, weighs 10 per unit.
    /// Example: {BULLET: 20, CANNON: 1, WOOD: 3} gives 20 + 200 + 30 = 250. Negative counts lower
    /// the total.
    /// </summary>
    public int CalculateTotalWeight(SerializableDictionary<SUPPLY, int> dict)
    {
        int weight = 0;
        foreach(KeyValuePair<SUPPLY, int> entry in dict)
        {
            switch(entry.Key)
            {
                case SUPPLY.CURED_MEAT:
                    weight += (10 * entry.Value);
                    break;
                case SUPPLY.BONE_SPEAR:
                    weight += (20 * entry.Value);
                    break;
                case SUPPLY.TORCH:
                    weight += (10 * entry.Value);
                    break;
                case SUPPLY.IRON_SWORD:
                    weight += (30 * entry.Value);
                    break;
                case SUPPLY.STEEL_SWORD:
                    weight += (50 * entry.Value);
                    break;
                case SUPPLY.RIFLE:
                    weight += (50 * entry.Value);
                    break;
                case SUPPLY.BULLET:
                    weight += (1 * entry.Value);
                    break;
                case SUPPLY.CARBINE:
                    weight += (50 * entry.Value);
                    break;
                case SUPPLY.BATTERY:
                    weight += (2 * entry.Value);
                    break;
                case SUPPLY.GRANADE:
                    weight += (10 * entry.Value);
                    break;
                case SUPPLY.BOLAS:
                    weight += (5 * entry.Value);
                    break;
                case SUPPLY.KATANA:
                    weight += (10 * entry.Value);
                    break;
                case SUPPLY.JEWEL:
                    weight += (10 * entry.Value);
                    break;
                case SUPPLY.CANNON:
                    weight += (200 * entry.Value);
                    break;
                case SUPPLY.CANNON_BALL:
                    weight += (5 * entry.Value);
                    break;
                default:
                    weight += (10 * entry.Value);
                    break;
            }
        }
        return weight;
    }

    /// <summary>
    /// Returns a new list each call in enum order; the local list hides the supplies field inside
    /// this method.
    /// </summary>
    public List<SUPPLY> AllSupplies()
    {
        List<SUPPLY> supplies = new List<SUPPLY>();
        supplies.Add(SUPPLY.WOOD);
        supplies.Add(SUPPLY.FUR);
        supplies.Add(SUPPLY.MEAT);
        supplies.Add(SUPPLY.SCALE);
        supplies.Add(SUPPLY.TEETH);
        supplies.Add(SUPPLY.CLOTH);
        supplies.Add(SUPPLY.BAIT);
        supplies.Add(SUPPLY.LEATHER);
        supplies.Add(SUPPLY.CURED_MEAT);
        supplies.Add(SUPPLY.IRON);
        supplies.Add(SUPPLY.COAL);
        supplies.Add(SUPPLY.STEEL);
        supplies.Add(SUPPLY.SULPHER);
        supplies.Add(SUPPLY.ALIEN_ALLOY);
        supplies.Add(SUPPLY.JEWEL);
        supplies.Add(SUPPLY.TORCH);
        supplies.Add(SUPPLY.BONE_SPEAR);
        supplies.Add(SUPPLY.BOLAS);
        supplies.Add(SUPPLY.IRON_SWORD);
        supplies.Add(SUPPLY.STEEL_SWORD);
	    supplies.Add(SUPPLY.KATANA);
	    supplies.Add(SUPPLY.RIFLE);
        supplies.Add(SUPPLY.BULLET);
	    supplies.Add(SUPPLY.CARBINE);
	    supplies.Add(SUPPLY.BATTERY);
	    supplies.Add(SUPPLY.GRANADE);
        supplies.Add(SUPPLY.CANNON);
        supplies.Add(SUPPLY.CANNON_BALL);
        supplies.Add(SUPPLY.HEN);
        supplies.Add(SUPPLY.ROOSTER);
        supplies.Add(SUPPLY.COW);
        supplies.Add(SUPPLY.EGG);
        supplies.Add(SUPPLY.CORN);
        supplies.Add(SUPPLY.MILK);
        return supplies;
    }

    /// <summary>
    /// Copies into a plain Dictionary and calls the overload below that does the filtering.
    /// </summary>
    public Dictionary<SUPPLY, int> GetRawSupplies(SerializableDictionary<SUPPLY, int> allSupply)
    {
        var convertedAllSupply = new Dictionary<SUPPLY, int>();
        foreach (KeyValuePair<SUPPLY, int> entry in allSupply) 
        {
            convertedAllSupply[entry.Key] = entry.Value;
        }
        return GetRawSupplies(convertedAllSupply);
    }

    public Dictionary<SUPPLY, int> GetProductSupplies(SerializableDictionary<SUPPLY, int> allSupply)
    {
        var convertedAllSupply = new Dictionary<SUPPLY, int>();
        foreach (KeyValuePair<SUPPLY, int> entry in allSupply) 
        {
            convertedAllSupply[entry.Key] = entry.Value;
        }
        return GetProductSupplies(convertedAllSupply);
    }

    public Dictionary<SUPPLY, int> GetWeaponSupplies(SerializableDictionary<SUPPLY, int> allSupply)
    {
        var convertedAllSupply = new Dictionary<SUPPLY, int>();
        foreach (KeyValuePair<SUPPLY, int> entry in allSupply) 
        {
            convertedAllSupply[entry.Key] = entry.Value;
        }
        return GetWeaponSupplies(convertedAllSupply);
    }

    /// <summary>
    /// The raw, product and weapon filters do not overlap. HEN, ROOSTER, COW, EGG, CORN and MILK
    /// are in none of them, so those kinds are dropped by all three. Each filter returns a new
    /// dictionary and leaves its input unchanged.
    /// </summary>
    public Dictionary<SUPPLY, int> GetRawSupplies(Dictionary<SUPPLY, int> allSupply)
    {
        Dictionary<SUPPLY, int>  filteredSupplies = new Dictionary<SUPPLY, int> ();
        foreach(KeyValuePair<SUPPLY, int> entry in allSupply)
        {
            if(
                SUPPLY.WOOD == entry.Key ||
                SUPPLY.FUR == entry.Key ||
                SUPPLY.MEAT == entry.Key ||
                SUPPLY.SCALE == entry.Key ||
                SUPPLY.TEETH == entry.Key ||
                SUPPLY.JEWEL == entry.Key
            )
            {
                filteredSupplies[entry.Key] = entry.Value;
            }
        }
        return filteredSupplies;
    }

    /// <summary>
    /// Keeps only the eight processed materials; all other kinds are left out.
    /// </summary>
    public Dictionary<SUPPLY, int> GetProductSupplies(Dictionary<SUPPLY, int> allSupply)
    {
        Dictionary<SUPPLY, int>  filteredSupplies = new Dictionary<SUPPLY, int> ();
        foreach(KeyValuePair<SUPPLY, int> entry in allSupply)
        {
            if(
                SUPPLY.CLOTH == entry.Key ||
                SUPPLY.BAIT == entry.Key ||
                SUPPLY.LEATHER == entry.Key ||
                SUPPLY.IRON == entry.Key ||
                SUPPLY.COAL == entry.Key ||
                SUPPLY.STEEL == entry.Key ||
                SUPPLY.SULPHER == entry.Key ||
                SUPPLY.ALIEN_ALLOY == entry.Key
            )
            {
                filteredSupplies[entry.Key] = entry.Value;
            }
        }
        return filteredSupplies;
    }

    /// <summary>
    /// Keeps the fourteen kinds that CalculateTotalWeight prices separately, cured meat and jewel
    /// aside: JEWEL is filtered as raw and CURED_MEAT here.
    /// </summary>
    public Dictionary<SUPPLY, int> GetWeaponSupplies(Dictionary<SUPPLY, int> allSupply)
    {
        Dictionary<SUPPLY, int>  filteredSupplies = new Dictionary<SUPPLY, int> ();
        foreach(KeyValuePair<SUPPLY, int> entry in allSupply)
        {
            if(
                SUPPLY.CURED_MEAT == entry.Key ||
                SUPPLY.TORCH == entry.Key ||
                SUPPLY.BONE_SPEAR == entry.Key ||
                SUPPLY.BOLAS == entry.Key ||
                SUPPLY.IRON_SWORD == entry.Key ||
                SUPPLY.STEEL_SWORD == entry.Key ||
		        SUPPLY.KATANA == entry.Key ||
		        SUPPLY.RIFLE == entry.Key ||
                SUPPLY.BULLET == entry.Key ||
                SUPPLY.CARBINE == entry.Key ||
                SUPPLY.BATTERY == entry.Key ||
                SUPPLY.GRANADE == entry.Key ||
                SUPPLY.CANNON == entry.Key ||
                SUPPLY.CANNON_BALL == entry.Key
            )
            {
                filteredSupplies[entry.Key] = entry.Value;
            }
        }
        return filteredSupplies;
    }

    /// <summary>
    /// A read with a side effect: an unknown kind is written into supplies as zero before being
    /// returned, so plain queries grow the table and are persisted by the next SaveData.
    /// </summary>
    public int GetSupplyCount(SUPPLY supply)
    {
        if(!supplies.ContainsKey(supply))
        {
            supplies[supply] = 0;
        }
        return supplies[supply];
    }

    /// <summary>
    /// Full-width symbols for display; PlusString matches the prefix AddToStock writes inline.
    /// </summary>
    public static string SlashString()
    {
        return "／";   
    }

    public static string PlusString()
    {
        return "＋";   
    }

    public static string ColonString()
    {
        return "：";   
    }

    public static string MinusString()
    {
        return "－";   
    }

    public static string ComaString()
    {
        return "，";   
    }
}
