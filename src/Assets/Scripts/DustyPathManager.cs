/*
 * Manages the supplies packed for a dusty-path expedition and keeps them in a file under the
 * persistent data folder. Start loads that file or builds an all-zero pack. Single units then move
 * between the shared SupplyManager stock and the pack through AddResource and RemoveResource.
 * Embark checks a ten-second cooldown, food and carrying capacity, then drops empty entries and
 * builds a Hero around the pack. ExpeditionComplete either returns goods to stock or empties the
 * pack, then reloads the view. The pack dictionary and the cooldown timer are state shared by all
 * of these methods, and Instance exposes the one manager to other scripts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;


public class DustyPathManager : BaseManager {
	
    public DustyPathViewScript currentView;

    /// <summary>
    /// Pack contents, keyed by supply type. Most methods keep every known supply present as a key,
    /// with zero for none, but after Embark only positive counts remain.
    /// </summary>
    public SerializableDictionary<SupplyManager.SUPPLY, int> suppliesDustyPath;

    public static DustyPathManager Instance;

	public Hero hero;

	string filePath = "dustypath.dat";
	
	/// <summary>
	/// Starts equal to fullTimeEmbark, so the first Embark needs no wait; Embark resets it to zero
	/// and Update counts it back up.
	/// </summary>
	private float timeElapsedEmbark = 10f;
    private float fullTimeEmbark = 10f;
    
    /// <summary>
    /// Holds the localized text of the latest failure message; it is assigned here and not read in
    /// this class.
    /// </summary>
    public string dustyPathNotification = string.Empty;


    void Awake()
    {
		// A duplicate only logs an error; Instance is still overwritten, so the last manager to
		// wake becomes the shared one.
		if (Instance != null)
        {
			Debug.LogError("Multiple instances of GameManagerScript!");
		}
		
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		LoadData ();
	}
	
    void Update()
    {
        if (timeElapsedEmbark < fullTimeEmbark)
        {
            // Clamping with Mathf.Min lets the value land exactly on fullTimeEmbark, which the
            // equality test in Embark depends on.
            timeElapsedEmbark = Mathf.Min(timeElapsedEmbark + Time.deltaTime, fullTimeEmbark);
        }
    }
	
    void LoadData()
    {
		var path = Application.persistentDataPath + "/" + filePath;
		FileInfo f = new FileInfo(path);
        // A missing file means a fresh pack: the thirteen supplies below start at zero.
        if (f == null || !f.Exists)
        {
            suppliesDustyPath = new SerializableDictionary<SupplyManager.SUPPLY, int>();

            suppliesDustyPath[SupplyManager.SUPPLY.CURED_MEAT] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.BONE_SPEAR] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.TORCH] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.IRON_SWORD] = 0;

            suppliesDustyPath[SupplyManager.SUPPLY.STEEL_SWORD] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.RIFLE] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.BULLET] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.CARBINE] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.BATTERY] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.GRANADE] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.BOLAS] = 0;
            suppliesDustyPath[SupplyManager.SUPPLY.KATANA] = 0;
	        suppliesDustyPath[SupplyManager.SUPPLY.JEWEL] = 0;
        }
        else
        {
			suppliesDustyPath = (SerializableDictionary<SupplyManager.SUPPLY, int>)EasySerializer.DeserializeObjectFromFile(path);
			
			// Back-fills any supply absent from an older save with zero, so later indexer reads
			// find a key.
			foreach (SupplyManager.SUPPLY supply in SupplyManager.Instance.AllSupplies())
			{
				if (!suppliesDustyPath.ContainsKey(supply))
				{
					suppliesDustyPath[supply] = 0;
				}
			}
        }
    }
	
    //called while quitting dustypath game and while leaving shop view
    public void SaveData()
	{
		var path = Application.persistentDataPath + "/" + filePath;
		EasySerializer.SerializeObjectToFile(suppliesDustyPath, path);
	}

	public void DeleteData()
	{
		var path = Application.persistentDataPath + "/" + filePath;
		System.IO.File.Delete(path);
	}

    //while embarking
    public bool Embark()
    {
        // Ready only when the timer sits exactly at full; a failed check below returns before the
        // reset, so it does not restart the cooldown.
        if (timeElapsedEmbark == fullTimeEmbark)
        {
            // At least one cured meat is required to leave.
            if (suppliesDustyPath[SupplyManager.SUPPLY.CURED_MEAT] < 1)
            {
                currentView.ReactToNewNotification(false);
                dustyPathNotification = GS(LanguageManager.StringKey.DPM_NOT_ENOUGH_CM);
                return false;
            }

            //this is the carrying capacity.
            int maxWeight = EventManager.Instance.IsEventDone(EventManager.DREVENT.CONVOY_BOUGHT) ? 700 :
                EventManager.Instance.IsEventDone(EventManager.DREVENT.WAGON_BOUGHT) ? 400 :
                EventManager.Instance.IsEventDone(EventManager.DREVENT.RUCKSACK_BOUGHT) ? 200 : 100;
            // The limit comes from the best purchase: convoy 700, else wagon 400, else rucksack
            // 200, else 100. With a wagon but no convoy, a weight of 400 passes and 401 fails.
            if (TotoalWeight() > maxWeight)
            {
                currentView.ReactToNewNotification(false);
                dustyPathNotification = GS(LanguageManager.StringKey.DPM_TOO_HEAVY);
                return false;
            }

            timeElapsedEmbark = 0;

            //This removes empty supplies, because we need keys in order to find the amount of supply in a dictionary
            SerializableDictionary<SupplyManager.SUPPLY, int> tempDic = new SerializableDictionary<SupplyManager.SUPPLY, int>();
            // Only counts above zero are copied, so after departure the pack has no zero entries.
            foreach (KeyValuePair<SupplyManager.SUPPLY, int> valuePair in suppliesDustyPath)
            {
                if (valuePair.Value > 0)
                    tempDic[valuePair.Key] = valuePair.Value;
            }
            this.suppliesDustyPath = tempDic;

            hero = new Hero();
            //below values are temporary. carrying can be modified by user base upgrades
            hero.maxHealth = EventManager.Instance.IsEventDone(EventManager.DREVENT.STEEL_ARMOUR_BOUGHT) ? 60 : EventManager.Instance.IsEventDone(EventManager.DREVENT.IRON_ARMOUR_BOUGHT) ? 40 : EventManager.Instance.IsEventDone(EventManager.DREVENT.LEATHER_ARMOUR_BOUGHT) ? 20 : 10;
            hero.supplies = suppliesDustyPath;
            hero.currentHealth = hero.maxHealth;
            hero.maxWater = EventManager.Instance.IsEventDone(EventManager.DREVENT.WATER_TANK_BOUGHT) ? 60 : EventManager.Instance.IsEventDone(EventManager.DREVENT.CASK_BOUGHT) ? 30 : EventManager.Instance.IsEventDone(EventManager.DREVENT.WATERSKIN_BOUGHT) ? 20 : 10;
            hero.currentWater = hero.maxWater;

            return true;
        }
        return false;
    }
    
    //called after an expedition success or failure. 
    public void ExpeditionComplete(bool isSuccess)
    {
        if (isSuccess)
            UnloadItems();
        else
            ThrowAll();
		
		// Runs after either outcome, so the view is rebuilt with the updated pack.
		GameManagerScript.Instance.LoadDustyPathView(GameManagerScript.Instance.currentView);
    }

    //all below functions are utility functions in dusty path
    public float EmbarkReadyPercentage()
    {
        // The ratio is scaled by 0.97, so a finished cooldown reports 0.97; after 5 of 10 seconds
        // it reports 0.485.
        return timeElapsedEmbark / fullTimeEmbark * 0.97f;
    }

    public int TotoalWeight()
    {
        return SupplyManager.Instance.CalculateTotalWeight(suppliesDustyPath);
    }

    public void ThrowAll()
    {
        // The new dictionary is empty, so every supply from AllSupplies is added back at zero.
        suppliesDustyPath = new SerializableDictionary<SupplyManager.SUPPLY, int>();
        foreach (SupplyManager.SUPPLY supply in SupplyManager.Instance.AllSupplies())
        {
            if (!suppliesDustyPath.ContainsKey(supply))
            {
                suppliesDustyPath[supply] = 0;
            }
        }
    }

    public void UnloadItems()
    {
        // Iterates over a copy, because RemoveResource writes into the same dictionary during the
        // loop.
        foreach (KeyValuePair<SupplyManager.SUPPLY, int> valuePair in new List<KeyValuePair<SupplyManager.SUPPLY, int>>(suppliesDustyPath))
        {
            // Any supply brought back with a positive count is unlocked.
            if (valuePair.Value > 0)
                SupplyManager.Instance.UnlockSupplyItem(valuePair.Key);

            //there are some supplies that are resources and shall not be added (ex:rifle, sword)
            if (valuePair.Key != SupplyManager.SUPPLY.CURED_MEAT && valuePair.Key != SupplyManager.SUPPLY.BONE_SPEAR
                && valuePair.Key != SupplyManager.SUPPLY.TORCH && valuePair.Key != SupplyManager.SUPPLY.IRON_SWORD
                && valuePair.Key != SupplyManager.SUPPLY.STEEL_SWORD && valuePair.Key != SupplyManager.SUPPLY.RIFLE
                && valuePair.Key != SupplyManager.SUPPLY.BULLET && valuePair.Key != SupplyManager.SUPPLY.CARBINE
                && valuePair.Key != SupplyManager.SUPPLY.BATTERY && valuePair.Key != SupplyManager.SUPPLY.GRANADE 
                && valuePair.Key != SupplyManager.SUPPLY.BOLAS && valuePair.Key != SupplyManager.SUPPLY.KATANA 
                && valuePair.Key != SupplyManager.SUPPLY.JEWEL && valuePair.Key != SupplyManager.SUPPLY.CANNON
                && valuePair.Key != SupplyManager.SUPPLY.CANNON_BALL)
            {
                // Supplies outside the listed types are returned to stock in full. The listed ones
                // stay in the pack unless the weapon rule below applies.
                RemoveResource(valuePair.Key, valuePair.Value);
            }

            //each successful expedition one weapon is dropped.
            if (valuePair.Key == SupplyManager.SUPPLY.BONE_SPEAR || valuePair.Key == SupplyManager.SUPPLY.IRON_SWORD
                || valuePair.Key == SupplyManager.SUPPLY.STEEL_SWORD || valuePair.Key == SupplyManager.SUPPLY.RIFLE
                || valuePair.Key == SupplyManager.SUPPLY.CARBINE || valuePair.Key == SupplyManager.SUPPLY.KATANA)
            {
                // Each listed weapon type keeps one unit in the pack and returns the rest; for
                // example, 3 iron swords send 2 to stock and leave 1.
                if (valuePair.Value > 1)
                    RemoveResource(valuePair.Key, valuePair.Value - 1);
            }
		
			if (valuePair.Key == SupplyManager.SUPPLY.BOLAS)
			{
                // These first-time events fire whenever the key is present in the pack, whatever
                // its count.
                EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BOLAS);
			}
			else if (valuePair.Key == SupplyManager.SUPPLY.BULLET)
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BULLET);
			}
            else if (valuePair.Key == SupplyManager.SUPPLY.GRANADE)
            {
                EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_GRANADE);
            }
            else if (valuePair.Key == SupplyManager.SUPPLY.BATTERY)
            {
                EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_BATTERY);
            }
            else if (valuePair.Key == SupplyManager.SUPPLY.KATANA)
            {
                EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_KATANA);
            }
            else if (valuePair.Key == SupplyManager.SUPPLY.ALIEN_ALLOY)
            {
                EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_ALIEN_ALLOY);
            }
            else if (valuePair.Key == SupplyManager.SUPPLY.CARBINE)
            {
                EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CARBINE);
            }

        }
		
		// Restores zero entries for every supply, including the types Embark removed.
		foreach (SupplyManager.SUPPLY supply in SupplyManager.Instance.AllSupplies())
		{
			if (!suppliesDustyPath.ContainsKey(supply))
			{
				suppliesDustyPath[supply] = 0;
			}
		}
	}

    /// <summary>
    /// Unlike ThrowAll, this keeps the existing keys and sets each to zero; it does not add missing
    /// supplies.
    /// </summary>
    public void Death()
    {
        foreach (KeyValuePair<SupplyManager.SUPPLY, int> valuePair in new List<KeyValuePair<SupplyManager.SUPPLY, int>>(suppliesDustyPath))
        {
            suppliesDustyPath[valuePair.Key] = 0;
        }
    }
    
    public void AddResource(SupplyManager.SUPPLY resource)
    {
        // A non-null message from RemoveStock means the stock could not supply one unit, and the
        // pack is left unchanged.
        string message = SupplyManager.Instance.RemoveStock(new Dictionary<SupplyManager.SUPPLY, int> { { resource, 1 } }, false);
        if (message != null)
        {
            currentView.ReactToNewNotification(false);
            dustyPathNotification = SupplyManager.Instance.nameDictionary[resource] + SupplyManager.MinusString() + GS(LanguageManager.StringKey.DPM_NOT_AVAILABLE);
        }
        else
        {
            // GetSupplyCount inserts a missing key at zero, so the first unit of a new supply
            // counts as 1.
            suppliesDustyPath[resource] = GetSupplyCount(resource) + 1;
            currentView.ReactToNewNotification(true);
        }
    }
    

    public void RemoveResource(SupplyManager.SUPPLY resource)
    {
        // Nothing happens when the count is zero; otherwise one unit goes back to stock.
        if (suppliesDustyPath[resource] > 0)
        {
            currentView.ReactToNewNotification(true);
            suppliesDustyPath[resource] = GetSupplyCount(resource) - 1;
            SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int> { { resource, 1 } }, false);
            
        }
    }

    public void RemoveResource(SupplyManager.SUPPLY resource, int count)
    {
        // Only a positive current count is checked before the full count is subtracted and sent to
        // stock.
        if (suppliesDustyPath[resource] > 0)
        {
            currentView.ReactToNewNotification(true);
            suppliesDustyPath[resource] = GetSupplyCount(resource) - count;
            SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int> { { resource, count } }, false);

        }
    }

    public int GetSupplyCount(SupplyManager.SUPPLY supply)
    {
        // A lookup for a missing supply also adds that supply to the pack at zero.
        if (suppliesDustyPath.ContainsKey(supply))
            return suppliesDustyPath[supply];
        else
        {
            suppliesDustyPath[supply] = 0;
            return 0;
        }
    }

}
