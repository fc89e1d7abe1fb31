/*
 * Models the player's stats and inventory: health, water with a refill capacity set by purchase
 * events, a supply-count dictionary, and a cached list of usable actions built from those
 * supplies. ProgressiveObjects builds that list once, from which supply keys are present and which
 * EventManager events are done, and then returns the same list on every later call. ReOrderWeapons
 * discards and rebuilds the list, and ReloadWeapons resets each entry's timer in place. supplies
 * must be assigned before the list is built or EatAMeat runs. Eating and drinking return false
 * rather than going below zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hero {
	public int currentHealth;
	public int maxHealth;

	public int currentWater;
	public int maxWater;

	int currentFoodConsumption;			//number of turns elapsed consuming food (increases after each turn, reset after 3)

	public SerializableDictionary<SupplyManager.SUPPLY, int> supplies;

	/// <summary>
	/// Null means not yet built. Once set, changes to supplies or perks are not reflected until
	/// ReOrderWeapons clears it.
	/// </summary>
	private List<AttackProgressiveObject> progressiveObjects = null;			//this is the list you should use to pull attacks
	/// <summary>
	/// Builds the list in a fixed order: the cured-meat healing entry first, then one entry per
	/// weapon key found, in the order checked below, with the cannon last.
	/// </summary>
	public List<AttackProgressiveObject> ProgressiveObjects()
	{
		if(progressiveObjects!=null)
		{
			return progressiveObjects;
		}

		List<AttackProgressiveObject> temp = new List<AttackProgressiveObject>();
		AttackProgressiveObject ap = new AttackProgressiveObject();
		ap.type = SupplyManager.SUPPLY.CURED_MEAT;
		// Uses the same perk test as the damage line, so the label reads plus 20 with the
		// gastronome perk and plus 10 without, followed by the localized HP word.
		ap.actionName = (EventManager.Instance.IsEventDone(EventManager.DREVENT.GASTRONOME_PERK_EARNED) ? SupplyManager.PlusString() + "20 " + GS(LanguageManager.StringKey.AP_HP) : SupplyManager.PlusString() + "10 " + GS(LanguageManager.StringKey.AP_HP));
		ap.isConsumable = true;
		ap.usesResource =false;
		// The strength perk shortens recovery for every entry except the cannon: here 8 to 6,
		// melee weapons 4 to 2, rifle 2 to 1, carbine and grenade 5 to 3, and bolas 6 to 4.
		ap.recoveryTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 6 : 8 ); 
		// Starting elapsed time at recoveryTime puts the entry in the same state that
		// ReloadWeapons leaves it in.
		ap.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 6 : 8 ); 
		ap.isWeapon = false;
		ap.isHealth = true;
		ap.damage = (EventManager.Instance.IsEventDone(EventManager.DREVENT.GASTRONOME_PERK_EARNED) ? 20 : 10);
		
		// Added without checking supplies, so the healing entry is present even when no cured meat
		// is held.
		temp.Add(ap);

		// Only the key's presence is tested, so a weapon whose count is zero still gets an entry.
		if(supplies.ContainsKey(SupplyManager.SUPPLY.BONE_SPEAR))
		{
			AttackProgressiveObject bone = new AttackProgressiveObject();
			bone.type = SupplyManager.SUPPLY.BONE_SPEAR;
			bone.actionName = GS(LanguageManager.StringKey.AP_STAB);
			bone.isConsumable = false;
			bone.usesResource =false;
			bone.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 );
			bone.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 ); 
			bone.isWeapon = true;
			bone.isHealth = false;
			bone.damage = 3;
			
			temp.Add(bone);
		}
		if(supplies.ContainsKey(SupplyManager.SUPPLY.IRON_SWORD))
		{
			AttackProgressiveObject iron = new AttackProgressiveObject();
			iron.type = SupplyManager.SUPPLY.IRON_SWORD;
			iron.actionName = GS(LanguageManager.StringKey.AP_SWING);
			iron.isConsumable = false;
			iron.usesResource =false;
			iron.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 );
			iron.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 ); 
			iron.isWeapon = true;
			iron.isHealth = false;
			iron.damage = 6;
			
			temp.Add(iron);
		}
		if(supplies.ContainsKey(SupplyManager.SUPPLY.STEEL_SWORD))
		{
			AttackProgressiveObject steel = new AttackProgressiveObject();
			steel.type = SupplyManager.SUPPLY.STEEL_SWORD;
			steel.actionName = GS(LanguageManager.StringKey.AP_SLASH);
			steel.isConsumable = false;
			steel.usesResource =false;
			steel.recoveryTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 );
			steel.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 ); 
			steel.isWeapon = true;
			steel.isHealth = false;
			steel.damage = 9;
			
			temp.Add(steel);
		}

		if(supplies.ContainsKey(SupplyManager.SUPPLY.KATANA))
		{
			AttackProgressiveObject katana = new AttackProgressiveObject();
			katana.type = SupplyManager.SUPPLY.KATANA;
			katana.actionName = GS(LanguageManager.StringKey.AP_DRAW);
			katana.isConsumable = false;
			katana.usesResource =false;
			katana.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 );
			katana.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 2 : 4 ); 
			katana.isWeapon = true;
			katana.isHealth = false;
			katana.damage = 12;
			
			temp.Add(katana);
		}

		if(supplies.ContainsKey(SupplyManager.SUPPLY.RIFLE))
		{
			AttackProgressiveObject rifle = new AttackProgressiveObject();
			rifle.type = SupplyManager.SUPPLY.RIFLE;
			rifle.actionName = GS(LanguageManager.StringKey.AP_SHOOT);
			rifle.isConsumable = false;
			rifle.usesResource =true;
			// usesResource ties this action to another supply, here bullets. The carbine uses
			// batteries and the cannon uses cannon balls.
			rifle.resource = SupplyManager.SUPPLY.BULLET;
			rifle.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 1 : 2 );
			rifle.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 1 : 2 ); 
			rifle.isWeapon = true;
			rifle.isHealth = false;
			rifle.damage = 5;
			
			temp.Add(rifle);
		}
		if(supplies.ContainsKey(SupplyManager.SUPPLY.CARBINE))
		{
			AttackProgressiveObject carbine = new AttackProgressiveObject();
			carbine.type = SupplyManager.SUPPLY.CARBINE;
			carbine.actionName = GS(LanguageManager.StringKey.AP_BLAST);
			carbine.isConsumable = false;
			carbine.usesResource =true;
			carbine.resource = SupplyManager.SUPPLY.BATTERY;
			carbine.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 3 : 5 );
			carbine.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 3 : 5 );
			carbine.isWeapon = true;
			carbine.isHealth = false;
			carbine.damage = 8;
			
			temp.Add(carbine);
		}
		if(supplies.ContainsKey(SupplyManager.SUPPLY.GRANADE))
		{
			AttackProgressiveObject granade = new AttackProgressiveObject();
			granade.type = SupplyManager.SUPPLY.GRANADE;
			granade.actionName = GS(LanguageManager.StringKey.AP_LOB);
			granade.isConsumable = true;
			granade.usesResource =false;
			granade.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 3 : 5 );
			// Fixed at 5 whatever the perk, so with the strength perk the grenade starts above its
			// recoveryTime of 3.
			granade.currentlyElapsedTime =5;
			granade.isWeapon = true;
			granade.isHealth = false;
			granade.damage = 15;
			
			temp.Add(granade);
		}
		if (supplies.ContainsKey(SupplyManager.SUPPLY.BOLAS)) {
			AttackProgressiveObject bolas = new AttackProgressiveObject ();
			bolas.type =SupplyManager.SUPPLY.BOLAS;
			bolas.actionName = GS(LanguageManager.StringKey.AP_STUN);
			bolas.isConsumable = true;
			bolas.usesResource = false;
			bolas.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 4 : 6 );
			bolas.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRENTH_PERK_EARNED) ? 4 : 6 ); 
			bolas.isWeapon = true;
			bolas.isHealth = false;
			bolas.isStunner =true;
			bolas.damage = 5;

			temp.Add (bolas);
		}


			//special never upgraded weapons
		if(supplies.ContainsKey(SupplyManager.SUPPLY.CANNON))
		{
			AttackProgressiveObject cannon = new AttackProgressiveObject();
			cannon.type = SupplyManager.SUPPLY.CANNON;
			cannon.actionName = GS(LanguageManager.StringKey.AP_BOOM);
			cannon.isConsumable = false;
			cannon.usesResource =true;
			cannon.resource = SupplyManager.SUPPLY.CANNON_BALL;
			// Recovery here depends on the multi-cannon purchase rather than the strength perk: 3
			// when bought, 8 otherwise.
			cannon.recoveryTime =(EventManager.Instance.IsEventDone(EventManager.DREVENT.MULTI_CANNON_BOUGHT) ? 3 : 8 );
			cannon.currentlyElapsedTime = (EventManager.Instance.IsEventDone(EventManager.DREVENT.MULTI_CANNON_BOUGHT) ? 3 : 8 );
			cannon.isWeapon = true;
			cannon.isHealth = false;
			cannon.isStunner = false;
			cannon.damage = 50;
			
			temp.Add(cannon);
		}

		progressiveObjects = temp;
		return progressiveObjects;
	}

	/// <summary>
	/// Forces a rebuild so that new supplies or perks show up. The result is cached, not returned.
	/// </summary>
	public void ReOrderWeapons()
	{
		progressiveObjects = null;
		ProgressiveObjects();
	}

	/// <summary>
	/// Builds the list first if needed, then resets elapsed time on the shared objects.
	/// </summary>
	public void ReloadWeapons()
	{
		List<AttackProgressiveObject> temp = ProgressiveObjects();
		foreach(AttackProgressiveObject ap in temp)
		{
			ap.currentlyElapsedTime = ap.recoveryTime;
		}

	}

	/// <summary>
	/// Spends one cured meat per three successful calls. Example: with 1 meat and a counter of 0,
	/// three calls raise the counter to 1, 2 and then 3, which resets it to 0 and drops meat to 0.
	/// The fourth call then returns false.
	/// </summary>
	public bool EatAMeat()
	{
		if(supplies[SupplyManager.SUPPLY.CURED_MEAT] == 0)
		{
			return false;
		}
		currentFoodConsumption ++;
		if(currentFoodConsumption == 3)
		{
			currentFoodConsumption = 0;
			supplies[SupplyManager.SUPPLY.CURED_MEAT]--;
		}
		return true;
	}

	/// <summary>
	/// Uses one unit per call and changes nothing once water is 0.
	/// </summary>
	public bool DrinkWater()
	{
		if(currentWater == 0)
		{
			return false;
		}
		currentWater--;
		return true;
	}

	public void RefillWater()
	{
		
		// Capacity follows the best purchase, checked from largest: water tank 60, cask 40,
		// waterskin 20, otherwise 10. maxWater is not changed here.
		currentWater = EventManager.Instance.IsEventDone(EventManager.DREVENT.WATER_TANK_BOUGHT) ? 60 :EventManager.Instance.IsEventDone(EventManager.DREVENT.CASK_BOUGHT) ? 40 :  EventManager.Instance.IsEventDone(EventManager.DREVENT.WATERSKIN_BOUGHT) ? 20 : 10;
	}

	public string GS(LanguageManager.StringKey key)
	{
		return LanguageManager.Instance.StringForKey(key);
	}




}
