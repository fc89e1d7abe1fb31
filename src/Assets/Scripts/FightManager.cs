/*
 * Runs combat and place exploration: random encounters on the path are rolled from terrain type
 * and distance, and captures of places are played as an ordered queue of steps. Each step opens
 * one panel. This is either an attack view built from a GetEnemy stat block or a venue info view
 * whose buttons lead on or away. Panels report back through delegates. FightOver leads to the loot
 * view and then OnLootComplete, and info buttons go to AttackInfoOver. Those callbacks advance the
 * queue with ProceedToNextComponent, end the visit with Leave, or end the run on defeat. The open
 * panel, the capture flag and the remaining queue are shared state that LaunchCaptureSequence must
 * set up before any step calls back.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class FightManager : BaseManager {
	/// <summary>
	/// Singleton reference assigned in Awake. If a second FightManager wakes, it replaces the
	/// first, so this holds whichever instance woke last.
	/// </summary>
	public static FightManager Instance;
	
	/// <summary>
	/// False from the start of LaunchEnemyForPath until that roll ends. It is set back to true at
	/// once when no enemy spawns, or about one second later when LaunchEnemyAfterDelay has opened
	/// the attack view. It does not stay false for the length of the fight.
	/// </summary>
	public bool pathClear = true;
	
	/// <summary>
	/// The single panel this manager is showing: an attack view, a loot view or a venue info view.
	/// LaunchEnemyWithoutSound and LoadLootView destroy it before replacing it, and InfoScript
	/// overwrites it without destroying. The torch and jewel feedback in AttackInfoOver reads an
	/// AttackVenueInfoScript from it, so at that moment it must still be the info panel that raised
	/// the callback.
	/// </summary>
	private GameObject currentAttackView;
	/// <summary>
	/// Receives OnAttackLaunch, OnFightOver and SetCurrentPlaceCaptured, and its gameObject is
	/// handed to LoadDustyPathView on defeat. It must be assigned before any encounter or capture
	/// starts, because every exit path calls into it.
	/// </summary>
	public MapViewScript mapViewScript;
	
	/// <summary>
	/// True from LaunchCaptureSequence until the capture ends. It ends when the queue runs out,
	/// when the player leaves, when the player declines to continue after loot, or on defeat.
	/// OnLootComplete, ProceedToNextComponent and Leave all branch on it, so a fight launched
	/// outside a capture skips the queue logic entirely.
	/// </summary>
	private bool isCurrentlyCapturingPlace;
	/// <summary>
	/// Holds the steps of the current capture that have not started yet. The first step is dequeued
	/// as soon as the capture launches, so the queue holds only the rest. The field is replaced by
	/// each new capture and is not emptied when a capture ends early. The flag above is what stops
	/// stale entries from being used.
	/// </summary>
	private Queue<CAPTURE_ATTACK_COMPONENTS> currentPlaceCaptureQueue;
	/// <summary>
	/// Every value has a stat block in GetEnemy. The first nine are the ones LaunchEnemyForPath can
	/// roll on the open map. The rest are reached only through capture steps in
	/// LaunchAttackComponent, which maps each fight step to one of them.
	/// </summary>
	public enum ENEMY
	{
		STRANGE_BIRD,
		SNARLING_BEAST,
		HUGE_LIZARD,
		MAN_EATER,
		SCAVANGER,
		FEREL_TERROR,
		SOLDIER,
		SNIPER,
		GAUNT_MAN,
		HOUSE_MAN,
		DAMP_CAVE_STARTLED_BEAST,
		DAMP_CAVE_LIZARD,
		
		DESERTED_TOWN_SCAVENGER,
		DESERTED_TOWN_PANICK_SCAVENGER,
		DESERTED_TOWN_THUG,
		DESERTED_TOWN_AMBUSH,
		DESERTED_TOWN_MAN,
		DESERTED_TOWN_BEAST,
		DESERTED_TOWN_DEFORMED_FIGURE,
		DESERTED_TOWN_TENTACKLE,
		
		IRON_MINE_BEAST,
		
		COAL_MINE_MAN,
		COAL_MINE_CHIEF,
		
		SULPHER_MINE_SOLDIER,
		SULPHER_MINE_SECOND_SOLDIER,
		SULPHER_MINE_GRIZZLED_SOLDIER,
		
		RUINED_CITY_FIRST_SOLDIER,
		RUINED_CITY_SECOND_SOLDIER,
		RUINED_CITY_SQUATTER,
		RUINED_CITY_YOUTH,
		RUINED_CITY_THUG,
		RUINED_CITY_BIRD,
		RUINED_CITY_SOLDIERS,
		
		ALIENSHIP_FORTRESS
	}
	
	/// <summary>
	/// Each value is turned into an ordered step queue by ComponentsForAttack and given an ambient
	/// sound by LaunchCaptureSequence. Lettered variants of the same place share opening steps but
	/// differ in which fights and loot follow.
	/// </summary>
	public enum CAPTURE_ATTACK_SEQUENCE
	{
		HOUSE_A,
		HOUSE_B,
		FRIENDLY_POST,
		DAMP_CAVE_A,
		DAMP_CAVE_B,
		DAMP_CAVE_C,
		DAMP_CAVE_D,
		DESERTED_TOWN_A,
		DESERTED_TOWN_B,
		DESERTED_TOWN_C,
		DESERTED_TOWN_D,
		DESERTED_TOWN_E,
		IRON_MINE,
		COAL_MINE,
		SULPHUR_MINE,
		IRON_MINE_CAPTURED,
		COAL_MINE_CAPTURED,
		SULPHUR_MINE_CAPTURED,
		FORGOTTEN_BATTLE,
		MURKY_SWAMP,
		CRASHED_SHIP,
		BORE_HOLE,
		RUINED_CITY_A,
		RUINED_CITY_B,
		RUINED_CITY_C,
		RUINED_CITY_D,
		RUINED_CITY_E
	}
	
	/// <summary>
	/// One step of a capture sequence. In LaunchAttackComponent, a fight step opens an attack view
	/// and the other steps open an info panel. Info steps come back through AttackInfoOver with the
	/// pressed button index, and fight steps come back through FightOver and OnLootComplete.
	/// </summary>
	public enum CAPTURE_ATTACK_COMPONENTS
	{
		HOUSE_INFO,
		HOUSE_OCCUPIED,
		HOUSE_UNOCCUPIED,
		FRIENDLY_POST,
		DAMP_CAVE_IS_DARK,
		DAMP_CAVE_SPLIT_EARTH,
		DAMP_CAVE_STARTLED_BEAST,
		DAMP_CAVE_TORCH_DIES,
		DAMP_CAVE_BODY_WANDERER,
		DAMP_CAVE_SMALL_CACHE,
		DAMP_CAVE_OLD_CAMP,
		DAMP_CAVE_LIZARD,
		DAMP_CAVE_OLD_CASE,
		DESERTED_TOWN_SMALL_SUBURB,
		DESERTED_TOWN_SCHOOL_HOUSE,
		DESERTED_TOWN_SCAVENGER,
		DESERTED_TOWN_TENTACKLE,
		DESERTED_TOWN_DEFORMED_FIGURE,
		DESERTED_TOWN_GYMNASIAM,
		DESERTED_TOWN_PANICKED_SCAVENGER,
		DESERTED_TOWN_SCAVENGER_CAMP,
		DESERTED_TOWN_SMALL_CACHE,
		DESERTED_TOWN_THUG,
		DESERTED_TOWN_SCAVENGER_SUPPLIES,
		DESERTED_TOWN_AMBUSH,
		DESERTED_TOWN_BEAST_CLASS,
		DESERTED_TOWN_OVERTURNED_CARAVAN,
		DESERTED_TOWN_SMALL_BASKET,
		DESERTED_TOWN_MAN_OVER_DEAD,
		DESERTED_TOWN_UNDER_DEAD_WANDERER,
		DESERTED_TOWN_EYE_FOR_EYE,
		IRON_MINE_INFO,
		IRON_MINE_BLEACHED_BONES,
		IRON_MINE_LARGE_CREATURE,
		IRON_MINE_SAFE,
		IRON_MINE_CAPTURED,
		COAL_MINE_INFO,
		COAL_MINE_MAN,
		COAL_MINE_CHIEF,
		COAL_MINE_SAFE,
		COAL_MINE_CAPTURED,
		FORGOTTEN_BFIELD_INFO,
		SULPHUR_MINE_INFO,
		SULPHUR_MINE_FIRST_SOLDIER,
		SULPHUR_MINE_SECOND_SOLDIER,
		SULPHUR_MINE_GRIZZLED_SOLDIER,
		SULPHUR_MINE_SAFE,
		SULPHUR_MINE_CAPTURED,
		BORE_HOLE_INFO,
		MURKY_SWAMP_INFO,
		MURKY_SWAMP_TALK,
		MURKY_SWAMP_FLEETS,
		MURKY_SWAMP_PENNANCE,
		MURKY_SWAMP_ABOUT_HER,
		CRAHSED_SHIP_FORTRESS_INFO,
		CRAHSED_SHIP_FORTRESS,
		CRAHSED_SHIP_INFO,
		CRAHSED_SHIP_MIGHT_FLY,
		CRAHSED_SHIP_TRANSMITTER_FOUND,
		CRAHSED_SHIP_CAPTAIN_BEGS,
		RUINED_CITY_BATTERED_HIGHWAY,
		RUINED_CITY_ORANGE_CONES,
		RUINED_CITY_SHOT_ECHOES,
		RUINED_CITY_MORE_VOICES,
		RUINED_CITY_SECOND_SOLDIER,
		RUINED_CITY_SEARCH_BODIES,
		RUINED_CITY_SHANY_TOWN,
		RUINED_CITY_DOWNCAST_EYES,
		RUINED_CITY_MEAT_HANGS,
		RUINED_CITY_SQUATTER,
		RUINED_CITY_YOUNG_SETTLER,
		RUINED_CITY_IMPROVISED_SHOP,
		RUINED_CITY_YOUTH_WITH_BRANCH,
		RUINED_CITY_OLD_TOWER,
		RUINED_CITY_THUG,
		RUINED_CITY_LARGE_BIRD,
		RUINED_CITY_NOT_MUCH_HERE,
		RUINED_CITY_SOLDIERS_STEPOUT,
		RUINED_CITY_STREET_GLOWS,
		
		
	}
	/// <summary>
	/// Registers this object as Instance. When an instance is already registered it logs an error
	/// but still overwrites the reference.
	/// </summary>
	void Awake() {
     	if(Instance != null) {
           Debug.LogError("Multiple instances of GameManagerScript!");
     	}
     Instance = this;
         }
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Rolls whether crossing a tile of the given terrain at the given distance triggers a random
	/// fight. On a hit it picks an enemy from a pool that depends on terrain and distance band,
	/// plays its sound at once and opens the fight a second later. On a miss it only restores
	/// pathClear.
	/// </summary>
	public void LaunchEnemyForPath(MapManager.GRID_TYPE type, int distance)
	{
		pathClear = false;
		
		// The integer overload of Random.Range excludes its upper bound, so this yields one of
		// eleven values, 0 through 10.
		int randInt = UnityEngine.Random.Range(0, 11);
		
		// The threshold is raised by one once the STEALTHY_PERK_EARNED event is done. That cuts
		// the hits from two of eleven rolls to one.
		int spawnInt = EventManager.Instance.IsEventDone(EventManager.DREVENT.STEALTHY_PERK_EARNED) ? 9 : 8;

		// Worked example: without the perk the threshold is 8, so only rolls 9 and 10 spawn an
		// enemy, about 18 percent. With the perk only 10 does, about 9 percent.
		if (randInt > spawnInt)
		{
			// Only TREE, GRASS and DESERT fill this pool. When a spawn is rolled on any other grid
			// type the list stays empty, the index below has nothing to read, and pathClear is
			// left false.
			List<ENEMY> enemyList = new List<ENEMY>();
		
			if (type == MapManager.GRID_TYPE.TREE)
			{
				// Distance is split into three bands: above 15, 9 through 15, and 8 or less. For
				// example, distance 16 falls in the first band, 15 and 9 in the second, and 8 in
				// the third.
				if (distance > 15)
				{
					enemyList.Add(ENEMY.SCAVANGER);
					enemyList.Add(ENEMY.MAN_EATER);
					enemyList.Add(ENEMY.FEREL_TERROR);
				}
				else if(distance > 8)
				{
					enemyList.Add(ENEMY.SCAVANGER);
					enemyList.Add(ENEMY.MAN_EATER);
					enemyList.Add(ENEMY.GAUNT_MAN);
				}
				else
				{
					enemyList.Add(ENEMY.STRANGE_BIRD);
					enemyList.Add(ENEMY.SNARLING_BEAST);
					enemyList.Add(ENEMY.GAUNT_MAN);
				}
			}
			else if (type == MapManager.GRID_TYPE.GRASS)
			{
				// Grass pools are one entry larger than tree pools in the first two bands, because
				// HUGE_LIZARD is added. Each enemy's share is therefore a quarter instead of a
				// third there.
				if (distance > 15)
				{
					enemyList.Add(ENEMY.SNIPER);
					enemyList.Add(ENEMY.MAN_EATER);
					enemyList.Add(ENEMY.FEREL_TERROR);
					enemyList.Add(ENEMY.HUGE_LIZARD);
				}
				else if(distance > 8)
				{
					enemyList.Add(ENEMY.SCAVANGER);
					enemyList.Add(ENEMY.MAN_EATER);
					enemyList.Add(ENEMY.HUGE_LIZARD);
					enemyList.Add(ENEMY.GAUNT_MAN);
				}
				else
				{
					enemyList.Add(ENEMY.STRANGE_BIRD);
					enemyList.Add(ENEMY.SNARLING_BEAST);
					enemyList.Add(ENEMY.GAUNT_MAN);
				}
			}
			else if (type == MapManager.GRID_TYPE.DESERT)
			{
				// The far desert band is the only place SOLDIER can be rolled, just as SNIPER
				// appears only in the far grass band.
				if (distance > 15)
				{
					enemyList.Add(ENEMY.SOLDIER);
					enemyList.Add(ENEMY.MAN_EATER);
					enemyList.Add(ENEMY.FEREL_TERROR);
					enemyList.Add(ENEMY.HUGE_LIZARD);
				}
				else if(distance > 8)
				{
					enemyList.Add(ENEMY.SCAVANGER);
					enemyList.Add(ENEMY.MAN_EATER);
					enemyList.Add(ENEMY.HUGE_LIZARD);
					enemyList.Add(ENEMY.GAUNT_MAN);
				}
				else
				{
					// With a single entry here, every desert encounter at distance 8 or less is a
					// GAUNT_MAN.
					enemyList.Add(ENEMY.GAUNT_MAN);
				}
			}
			// Picks uniformly from the pool, because the upper bound is exclusive and equals the
			// count. For example, the near tree pool of three gives each of STRANGE_BIRD,
			// SNARLING_BEAST and GAUNT_MAN a one-in-three chance.
			ENEMY enemy = enemyList[UnityEngine.Random.Range(0, enemyList.Count)];
			// The sound plays now, and the fight view appears only after the one-second wait in
			// the coroutine below. The sound therefore comes first.
			PlaySoundForEnemy(enemy);
			StartCoroutine(LaunchEnemyAfterDelay(enemy));
		}
		else
		{
			// No encounter this time, so the path is marked clear immediately.
			pathClear = true;
		}
	}
	
	/// <summary>
	/// Picks a sound call for the enemy. DESERTED_TOWN_AMBUSH and ALIENSHIP_FORTRESS have no branch
	/// and launch silently. Several enemies share a sound, for example every man-type foe calls
	/// MakeManSound.
	/// </summary>
	void PlaySoundForEnemy(ENEMY enemy)
	{
		if (enemy == ENEMY.SCAVANGER)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy == ENEMY.MAN_EATER)
		{
			SoundManagerScript.Instance.MakeBeastSound();
		}
		else if (enemy == ENEMY.FEREL_TERROR)
		{
			SoundManagerScript.Instance.MakeBeastSound();
		}
		else if (enemy == ENEMY.STRANGE_BIRD)
		{
			SoundManagerScript.Instance.MakeBirdSound();
		}
		else if (enemy == ENEMY.GAUNT_MAN)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy == ENEMY.SNARLING_BEAST)
		{
			SoundManagerScript.Instance.MakeBeastSound();
		}
		else if (enemy == ENEMY.SNIPER)
		{
			SoundManagerScript.Instance.MakeSniperSound();
		}
		else if (enemy == ENEMY.HUGE_LIZARD)
		{
			SoundManagerScript.Instance.MakeLizardSound();
		}
		else if (enemy == ENEMY.SOLDIER)
		{
			SoundManagerScript.Instance.MakeGunshotSound();
		}
		else if (enemy == ENEMY.HOUSE_MAN)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy == ENEMY.DAMP_CAVE_STARTLED_BEAST)
		{
			SoundManagerScript.Instance.MakeBeastSound();
		}
		else if (enemy ==ENEMY.DAMP_CAVE_LIZARD)
		{
			SoundManagerScript.Instance.MakeLizardSound();
		}
		else if (enemy ==ENEMY.DESERTED_TOWN_PANICK_SCAVENGER)
		{
			SoundManagerScript.Instance.MakeScreamingManSound();
		}
		else if (enemy ==ENEMY.DESERTED_TOWN_SCAVENGER)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.DESERTED_TOWN_THUG)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.DESERTED_TOWN_MAN)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.DESERTED_TOWN_BEAST)
		{
			SoundManagerScript.Instance.MakeBeastSound();
		}
		else if (enemy ==ENEMY.DESERTED_TOWN_TENTACKLE)
		{
			SoundManagerScript.Instance.MakeLizardSound();
		}
		else if (enemy ==ENEMY.DESERTED_TOWN_DEFORMED_FIGURE)
		{
			SoundManagerScript.Instance.MakeLizardSound();
		}
		else if (enemy ==ENEMY.IRON_MINE_BEAST)
		{
			SoundManagerScript.Instance.MakeBeastSound();
		}
		else if (enemy ==ENEMY.COAL_MINE_MAN)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.COAL_MINE_CHIEF)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.SULPHER_MINE_SOLDIER)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.SULPHER_MINE_SECOND_SOLDIER)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.SULPHER_MINE_GRIZZLED_SOLDIER)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.RUINED_CITY_BIRD)
		{
			SoundManagerScript.Instance.MakeBirdSound();
		}
		else if (enemy ==ENEMY.RUINED_CITY_FIRST_SOLDIER)
		{
			SoundManagerScript.Instance.MakeGunshotSound();
		}
		else if (enemy ==ENEMY.RUINED_CITY_SECOND_SOLDIER)
		{
			SoundManagerScript.Instance.MakeGunshotSound();
		}
		else if (enemy ==ENEMY.RUINED_CITY_SOLDIERS)
		{
			SoundManagerScript.Instance.MakeGroupGunshotSound();
		}
		else if (enemy ==ENEMY.RUINED_CITY_SQUATTER)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.RUINED_CITY_THUG)
		{
			SoundManagerScript.Instance.MakeManSound();
		}
		else if (enemy ==ENEMY.RUINED_CITY_YOUTH)
		{
			SoundManagerScript.Instance.MakeScreamingManSound();
		}
	}
	
	/// <summary>
	/// Delays the fight by one second after the roll. The map is notified before the view exists,
	/// and pathClear is released only once the view has been created.
	/// </summary>
	IEnumerator LaunchEnemyAfterDelay(ENEMY enemy)
	{
		yield return new WaitForSeconds(1);
		// Called before the attack view is instantiated, so the map reacts to the attack starting
		// before the fight panel replaces the current view.
		mapViewScript.OnAttackLaunch();
		LaunchEnemyWithoutSound (enemy);
		// Released here rather than when the fight ends. From this point pathClear no longer
		// reflects whether a fight is in progress.
		pathClear = true;		
	}
	
	/// <summary>
	/// Opens the fight panel for an enemy without any sound. Both the random path flow, after its
	/// delay, and LaunchEnemy use it.
	/// </summary>
	public void LaunchEnemyWithoutSound(ENEMY enemy)
	{
		// Only one panel is kept at a time, so any panel still shown is removed before the new one
		// is created.
		Destroy (currentAttackView);
		Transform attackView = Instantiate(GameManagerScript.Instance.AttackPrefab) as Transform;
		attackView.position = new Vector3(0,0,0);
		AttackViewScript script = attackView.GetComponent<AttackViewScript>();
		// GetEnemy rolls the loot amounts now. The rewards are fixed as the fight starts and do
		// not depend on how the fight goes.
		script.attackObject = GetEnemy(enemy);
		// The attack view reports its outcome through this delegate. FightOver treats a non-null
		// object as a win that leads to loot and null as a defeat.
		script.fightOverDelegate = FightOver;
		
		currentAttackView = attackView.gameObject;
	}
	
	/// <summary>
	/// Opens the fight and plays its sound with no delay and without touching pathClear. Capture
	/// steps use this path, unlike the random path encounter.
	/// </summary>
	public void LaunchEnemy(ENEMY enemy)
	{
		LaunchEnemyWithoutSound(enemy);
		PlaySoundForEnemy(enemy);
	}
	
	/// <summary>
	/// Starts a multi-step visit to a place. It builds the step queue, plays the place's ambient
	/// sound, switches into capture mode and shows the first step. Every following step is started
	/// by callbacks through ProceedToNextComponent.
	/// </summary>
	public void LaunchCaptureSequence(CAPTURE_ATTACK_SEQUENCE seq)
	{
		// ComponentsForAttack has a case for every declared sequence and each one enqueues at
		// least one step, so the Dequeue below always has an entry for those values.
		Queue<CAPTURE_ATTACK_COMPONENTS> comps = ComponentsForAttack(seq);
		
		// Houses use the house sound. Caves, mines, the swamp and the bore hole use the cave
		// sound. Towns, cities, the forgotten battle and the crashed ship use the city sound.
		// FRIENDLY_POST plays nothing.
		if (seq == CAPTURE_ATTACK_SEQUENCE.HOUSE_A)
		{
			SoundManagerScript.Instance.MakeHouseSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.HOUSE_B)
		{
			SoundManagerScript.Instance.MakeHouseSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.FRIENDLY_POST)
		{
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_A)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_B)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_C)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_D)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_A)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_B)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_C)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_D)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_E)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.IRON_MINE)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.COAL_MINE)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.IRON_MINE_CAPTURED)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.COAL_MINE_CAPTURED)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE_CAPTURED)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.FORGOTTEN_BATTLE)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.MURKY_SWAMP)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.CRASHED_SHIP)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.BORE_HOLE)
		{
			SoundManagerScript.Instance.MakeCaveSound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_A)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_B)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_C)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_D)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		else if (seq == CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_E)
		{
			SoundManagerScript.Instance.MakeCitySound();
		}
		
		
		// Both fields must be set before the first step launches. A fight or loot step can call
		// back into OnLootComplete, which reads the flag to decide whether to continue the queue.
		isCurrentlyCapturingPlace = true;
		currentPlaceCaptureQueue = comps;
		
		// The first step is taken out here, so the stored queue now holds only the steps that
		// follow it.
		LaunchAttackComponent(currentPlaceCaptureQueue.Dequeue());
	}
	
	/// <summary>
	/// Builds a fresh AttackObject for one fight. It sets the title and subtitle from string keys,
	/// the enemy's HP, recovery time and damage, and a loot table with amounts rolled on each call.
	/// Two fights with the same enemy can therefore drop different amounts.
	/// </summary>
	AttackObject GetEnemy(ENEMY enemy)
	{
		AttackObject obj = new AttackObject();
		// The hero is attached so the attack and loot views work against the player's current hero
		// and supplies.
		obj.hero = DustyPathManager.Instance.hero;
		
		switch (enemy)
		{
		case ENEMY.STRANGE_BIRD:
			obj.title = GS(LanguageManager.StringKey.FM_STRANGE_BIRD);
			obj.subtitle = GS(LanguageManager.StringKey.FM_STRANGE_BIRD_SPEEDS);
			obj.enemyHP = 5;
			obj.enemyRecoveryTime = 2;
			obj.enemyDamage = 3;
			// Each range below excludes its upper bound. SCALE here is 2 to 4, while TEETH and
			// MEAT are 1 to 4 each.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.SCALE, UnityEngine.Random.Range(2,5)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.MEAT, UnityEngine.Random.Range(1,5)}
			};
			break;
		case ENEMY.SNARLING_BEAST:
			obj.title = GS(LanguageManager.StringKey.FM_SNARLING_BEAST);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SNARLING_BEAST_LEAPS);
			obj.enemyHP = 7;
			obj.enemyRecoveryTime = 1;
			obj.enemyDamage = 1;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.FUR, UnityEngine.Random.Range(2,5)},
				{SupplyManager.SUPPLY.MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(1,5)}
			};
			break;
		case ENEMY.HUGE_LIZARD:
			obj.title = GS(LanguageManager.StringKey.FM_HUGE_LIZARD);
			obj.subtitle = GS(LanguageManager.StringKey.FM_HUGE_LIZARD_PUSHES);
			// A much tougher foe than the bird or beast: 20 HP and 5 damage, with each loot type
			// rolling 5 to 9.
			obj.enemyHP = 20;
			obj.enemyRecoveryTime = 2;
			obj.enemyDamage = 5;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.SCALE, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.MEAT, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.MAN_EATER:
			obj.title = GS(LanguageManager.StringKey.FM_MAN_EATER);
			obj.subtitle = GS(LanguageManager.StringKey.FM_MAN_EATER_ATTACKS);
			obj.enemyHP = 25;
			obj.enemyRecoveryTime = 2;
			obj.enemyDamage = 3;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.FUR, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.MEAT, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.SCAVANGER:
			obj.title = GS(LanguageManager.StringKey.FM_SCAVENGER);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SCAVENGER_DRAWS);
			// The only path enemy that drops IRON, alongside CLOTH and LEATHER. Each rolls 5 to 9.
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.IRON, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.FEREL_TERROR:
			obj.title = GS(LanguageManager.StringKey.FM_FEREL_TERROR);
			obj.subtitle = GS(LanguageManager.StringKey.FM_FEREL_TERROR_ERUPTS);
			obj.enemyHP = 40;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 8;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.FUR, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.SOLDIER:
			obj.title = GS(LanguageManager.StringKey.FM_SOLDIER);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SOLDIER_OPENS_FIRE);
			// SOLDIER and SNIPER share the same loot table, with CURED_MEAT at 2 to 4 and the rest
			// at 5 to 9. They differ in HP, 50 against 45, and damage, 16 against 35.
			obj.enemyHP = 50;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 16;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(2,5)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.SNIPER:
			obj.title = GS(LanguageManager.StringKey.FM_SNIPER);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SNIPER_RINGS);
			obj.enemyHP = 45;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 35;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(2,5)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.GAUNT_MAN:
			obj.title = GS(LanguageManager.StringKey.FM_GAUNT_MAN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_GAUNT_MAN_APPROACH);
			obj.enemyHP = 12;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 6;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(2,5)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.HOUSE_MAN:
			obj.title = GS(LanguageManager.StringKey.FM_OLD_HOUSE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_OLD_HOUSE_MAN_CHARGE);
			// Used by the occupied house in HOUSE_A. Its title key is the house's own title rather
			// than the enemy's.
			obj.enemyHP = 8;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 3;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DAMP_CAVE_STARTLED_BEAST:
			obj.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_STARTLED_BEAST);
			// The cave beast is the weakest capture foe: 5 HP, recovery 1 and damage 1. It still
			// drops 5 to 9 each of FUR and TEETH.
			obj.enemyHP = 5;
			obj.enemyRecoveryTime = 1;
			obj.enemyDamage = 1;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.FUR, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DAMP_CAVE_LIZARD:
			obj.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_CAVE_LIZARD);
			obj.enemyHP = 10;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.SCALE, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(1,5)}
			};
			break;
		case ENEMY.DESERTED_TOWN_SCAVENGER:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SCAVENGER_WAITS);
			// The deserted-town foes mostly share 30 HP and recovery 3. They differ in damage and
			// loot, for example THUG deals 5 and DESERTED_TOWN_MAN deals 6.
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DESERTED_TOWN_DEFORMED_FIGURE:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_DEFORMED_FIGURE);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.STEEL, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DESERTED_TOWN_TENTACKLE:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_TENTACLES_ERUPT);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DESERTED_TOWN_PANICK_SCAVENGER:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_PANICKED_SCAVENGER);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DESERTED_TOWN_THUG:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_THUG_MOVES);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 5;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DESERTED_TOWN_AMBUSH:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_AMBUSHED);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.DESERTED_TOWN_MAN:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_MAN_OVER_DEAD_WANDERER);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 6;
			// The sword entry is a fixed 1, not a random range, so this foe always drops exactly
			// one STEEL_SWORD.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.STEEL_SWORD, 1}
			};
			break;
		case ENEMY.DESERTED_TOWN_BEAST:
			obj.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_BEAST_FROM_CLASSROOM);
			obj.enemyHP = 25;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 3;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.FUR, UnityEngine.Random.Range(5,10)}
			};
			break;	
		case ENEMY.IRON_MINE_BEAST:
			obj.title = GS(LanguageManager.StringKey.FM_IRON_MINE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_LARGE_CREATURE_LUNGES);
			obj.enemyHP = 15;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.SCALE, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.COAL_MINE_MAN:
			obj.title = GS(LanguageManager.StringKey.FM_COAL_MINE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_MAN_JOINS_FIGHT);
			obj.enemyHP = 12;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 3;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.COAL_MINE_CHIEF:
			obj.title = GS(LanguageManager.StringKey.FM_COAL_MINE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_ONLY_CHIEF_REMAINS);
			obj.enemyHP = 20;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 5;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.IRON, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.SULPHER_MINE_SOLDIER:
			obj.title = GS(LanguageManager.StringKey.FM_SULPHER_MINE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SOLDIER_ALERTED);
			obj.enemyHP = 50;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 8;
			// Both early sulphur-mine soldiers always drop one RIFLE plus 1 to 4 each of
			// CURED_MEAT and BULLET.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.RIFLE, 1}
			};
			break;
		case ENEMY.SULPHER_MINE_SECOND_SOLDIER:
			obj.title = GS(LanguageManager.StringKey.FM_SULPHER_MINE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SECOND_SOLDIER);
			obj.enemyHP = 50;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 8;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.RIFLE, 1}
			};
			break;
		case ENEMY.SULPHER_MINE_GRIZZLED_SOLDIER:
			obj.title = GS(LanguageManager.StringKey.FM_SULPHER_MINE);
			obj.subtitle = GS(LanguageManager.StringKey.FM_GRIZZLED_SOLDIER);
			// The last sulphur-mine foe has more HP and damage than the two before it and always
			// drops one KATANA.
			obj.enemyHP = 65;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 10;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.KATANA, 1}
			};
			break;
		case ENEMY.RUINED_CITY_FIRST_SOLDIER:
			obj.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SHOT_ECHOES);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 6;
			// This ruined-city soldier has a single loot entry, CURED_MEAT at 5 to 9.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.RUINED_CITY_SECOND_SOLDIER:
			obj.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SECOND_SOLDIER_FIRE);
			obj.enemyHP = 50;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 6;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(1,5)}
			};
			break;
		case ENEMY.RUINED_CITY_SQUATTER:
			obj.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SQUATTER_STANDS_FIRM);
			obj.enemyHP = 20;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 5;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.RUINED_CITY_YOUTH:
			obj.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			obj.subtitle = GS(LanguageManager.StringKey.FM_YOUTH_WITH_BRANCH);
			obj.enemyHP = 45;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 2;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.TEETH, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.RUINED_CITY_THUG:
			obj.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			obj.subtitle = GS(LanguageManager.StringKey.FM_THUG_WAITS);
			obj.enemyHP = 30;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 4;
			// Always drops one STEEL_SWORD, with 1 to 4 CLOTH.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.STEEL_SWORD, 1},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(1,5)}
			};
			break;
		case ENEMY.RUINED_CITY_BIRD:
			obj.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			obj.subtitle = GS(LanguageManager.StringKey.FM_LARGE_BIRD_NESTS);
			obj.enemyHP = 45;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 5;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.MEAT, UnityEngine.Random.Range(5,10)}
			};
			break;
		case ENEMY.RUINED_CITY_SOLDIERS:
			obj.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SOLDIER_STEPS_OUT);
			obj.enemyHP = 50;
			obj.enemyRecoveryTime = 3;
			obj.enemyDamage = 8;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(1,5)}
			};
			break;
		case ENEMY.ALIENSHIP_FORTRESS:
			obj.title = GS(LanguageManager.StringKey.FM_FORTRESS_WITH_CAPTAIN);
			obj.subtitle = GS(LanguageManager.StringKey.FM_SOLDIERS_FIRE_FROM_ALL);
			// By far the largest HP pool, 500, with recovery 1. Loot scales to match: CURED_MEAT
			// rolls 20 to 49 and BULLET 50 to 99.
			obj.enemyHP = 500;
			obj.enemyRecoveryTime = 1;
			obj.enemyDamage = 5;
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY,int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(20,50)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(50,100)}
			};
			break;
		// Every declared enemy has a case above. Only a value outside the declared set reaches
		// here, and it returns an object with just the hero set.
		default:
			break;
		}
		
		return obj;
	}
	
	/// <summary>
	/// Callback from the attack view when a fight ends. A non-null object is taken as a win and
	/// moves on to looting it. Null is treated as defeat, which abandons any capture, returns to
	/// the path view and records a death event.
	/// </summary>
	void FightOver(AttackObject obj)
	{
		if (obj != null)
		{
			// The loot view replaces the attack view. Capture progress then waits for
			// OnLootComplete.
			Destroy (currentAttackView);
			LoadLootView(obj);
		}
		else
		{
			// On defeat, ThrowAll is called on the path manager and capture mode is switched off.
			// The queue itself is left as is, because the cleared flag stops it from being used.
			DustyPathManager.Instance.ThrowAll();
			isCurrentlyCapturingPlace = false;
			Destroy (currentAttackView);
			// The map view's game object is passed along, so the path view is loaded in place of
			// the map that was active when the fight began.
			GameManagerScript.Instance.LoadDustyPathView(mapViewScript.gameObject);
			NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.FM_WORLD_FADES_DEFEATED), true);
			
			// Deaths are recorded in order: the first defeat sets FIRST_DEATH, the second sets
			// SECOND_DEATH, and later defeats set no further event.
			if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_DEATH))
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_DEATH);
			}
			else if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.SECOND_DEATH))
			{
				EventManager.Instance.SetEventDone(EventManager.DREVENT.SECOND_DEATH);
			}
		}
	}
	
	/// <summary>
	/// Replaces the current panel with a loot panel for the given object's enemySupply. It serves
	/// both fight wins and loot steps from AttackInfoOver. Completion always comes back through
	/// OnLootComplete.
	/// </summary>
	void LoadLootView(AttackObject obj)
	{
		Destroy (currentAttackView);
			
		Transform attackLootView = Instantiate(GameManagerScript.Instance.AttackLootPrefab) as Transform;
		
		attackLootView.position = new Vector3(0,0,0);
			
			AttackLootViewScript script = attackLootView.GetComponent<AttackLootViewScript>();
			
			// The loot view calls back with the object and a continue flag. OnLootComplete uses
			// that flag to advance or abandon a capture.
			script.lootCompleteDelegate = OnLootComplete;
			script.atObject = obj;
			
			currentAttackView = attackLootView.gameObject;
	}
	
	/// <summary>
	/// Ends a looting step. In capture mode, continuing moves to the next queued step, and stopping
	/// ends the capture without marking the place captured. Outside a capture, shouldContinue makes
	/// no difference: either way the map is told the fight is over and the panel is destroyed.
	/// </summary>
	void OnLootComplete(AttackObject obj, bool shouldContinue)
	{
		if (isCurrentlyCapturingPlace)
		{
			if(shouldContinue)
			{
				// ProceedToNextComponent destroys the loot panel itself before showing the next
				// step. This branch therefore does not destroy it.
				ProceedToNextComponent();
			}
			else
			{
				// Declining to continue ends the visit early. SetCurrentPlaceCaptured is never
				// called on this path, so the place stays uncaptured.
				mapViewScript.OnFightOver();
				Destroy (currentAttackView);
				isCurrentlyCapturingPlace = false;
			}
		}
		else
		{
			if (shouldContinue)
			{
				mapViewScript.OnFightOver();
				Destroy (currentAttackView);
			}
			else
			{
				mapViewScript.OnFightOver();
				Destroy (currentAttackView);
			}
		}
		
		
	}
	
	/// <summary>
	/// Turns a sequence into the ordered list of steps a capture plays. It builds a new queue on
	/// each call. DESERTED_TOWN_A also rolls one random step, so two calls for it can differ.
	/// </summary>
	public Queue<CAPTURE_ATTACK_COMPONENTS> ComponentsForAttack(CAPTURE_ATTACK_SEQUENCE seq)
	{
		Queue<CAPTURE_ATTACK_COMPONENTS> queue = new Queue<CAPTURE_ATTACK_COMPONENTS>();
		
		switch(seq)
		{
		case CAPTURE_ATTACK_SEQUENCE.HOUSE_A:
			// Both house variants open with the same info step. The second step decides whether
			// there is a fight (HOUSE_A) or only loot (HOUSE_B).
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.HOUSE_INFO);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.HOUSE_OCCUPIED);
			break;
		case CAPTURE_ATTACK_SEQUENCE.HOUSE_B:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.HOUSE_INFO);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.HOUSE_UNOCCUPIED);
			break;
		case CAPTURE_ATTACK_SEQUENCE.FRIENDLY_POST:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.FRIENDLY_POST);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_A:
			// Cave variants A and C begin with the dark mouth, which needs a torch to pass. They
			// also have a torch-dies step that needs a second torch. B skips both checks.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_IS_DARK);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SPLIT_EARTH);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_STARTLED_BEAST);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_TORCH_DIES);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_BODY_WANDERER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SMALL_CACHE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_B:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_OLD_CAMP);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_STARTLED_BEAST);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_LIZARD);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_OLD_CASE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_C:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_IS_DARK);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SPLIT_EARTH);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_STARTLED_BEAST);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_BODY_WANDERER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_TORCH_DIES);
			// The startled beast is queued twice in this variant, so the player fights it again
			// after the torch step.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_STARTLED_BEAST);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SMALL_CACHE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_D:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_IS_DARK);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_STARTLED_BEAST);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_LIZARD);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_OLD_CASE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_A:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_SUBURB);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCHOOL_HOUSE);
			// Picks 1, 2 or 3 with equal odds. Roll 2 queues the tentacle fight, roll 3 the
			// deformed figure, and roll 1 falls to the else branch and queues the scavenger.
			int randInt = UnityEngine.Random.Range(1,4);
			if (randInt == 2)
			{
				queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_TENTACKLE);
			}
			else if (randInt == 3)
			{
				queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_DEFORMED_FIGURE);
			}
			else
			{
				queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER);
			}
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_GYMNASIAM);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_PANICKED_SCAVENGER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER_CAMP);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_B:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_SUBURB);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_CACHE);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_THUG);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_PANICKED_SCAVENGER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER_SUPPLIES);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_C:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_SUBURB);
			// Variants C and D share their first five steps. D ends after the man over the dead
			// wanderer, while C adds the loot found beneath the wanderer.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_AMBUSH);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_OVERTURNED_CARAVAN);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_BASKET);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_MAN_OVER_DEAD);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_UNDER_DEAD_WANDERER);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_D:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_SUBURB);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_AMBUSH);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_OVERTURNED_CARAVAN);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_BASKET);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_MAN_OVER_DEAD);
			break;
		case CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_E:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_SUBURB);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_CACHE);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_BEAST_CLASS);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_PANICKED_SCAVENGER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER_SUPPLIES);
			break;
		case CAPTURE_ATTACK_SEQUENCE.IRON_MINE:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.IRON_MINE_INFO);
			// The creature is fought before the safe loot step, so the iron-mine loot is reached
			// only after a win.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.IRON_MINE_LARGE_CREATURE);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.IRON_MINE_SAFE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.COAL_MINE:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.COAL_MINE_INFO);
			// The man step is queued twice, giving two separate fights, each followed by its own
			// loot view, before the chief.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.COAL_MINE_MAN);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.COAL_MINE_MAN);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.COAL_MINE_CHIEF);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.COAL_MINE_SAFE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_INFO);
			// Three soldier fights run back to back, with the grizzled soldier last, before the
			// loot step.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_FIRST_SOLDIER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_SECOND_SOLDIER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_GRIZZLED_SOLDIER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_SAFE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.FORGOTTEN_BATTLE:
			// Single-step sequences such as this one, BORE_HOLE and the three captured-mine
			// revisits end the capture right after their one step.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.FORGOTTEN_BFIELD_INFO);
			break;
		case CAPTURE_ATTACK_SEQUENCE.MURKY_SWAMP:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_INFO);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_TALK);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_FLEETS);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_PENNANCE);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_ABOUT_HER);
			break;
		case CAPTURE_ATTACK_SEQUENCE.CRASHED_SHIP:
			// The fortress fight comes second, so the ship's salvage, the transmitter and the
			// captain's plea are reached only after beating it.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_FORTRESS_INFO);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_FORTRESS);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_INFO);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_MIGHT_FLY);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_TRANSMITTER_FOUND);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_CAPTAIN_BEGS);
			break;
		case CAPTURE_ATTACK_SEQUENCE.BORE_HOLE:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.BORE_HOLE_INFO);
			break;
		case CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_A:
			// Every ruined-city variant opens on the battered highway, whose Leave button can end
			// the visit before any fight.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_BATTERED_HIGHWAY);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_ORANGE_CONES);
			queue.Enqueue (CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SHOT_ECHOES);
			queue.Enqueue (CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_MORE_VOICES);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SECOND_SOLDIER);
			queue.Enqueue (CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SEARCH_BODIES);
			break;
		case CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_B:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_BATTERED_HIGHWAY);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SHANY_TOWN);
			queue.Enqueue (CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_DOWNCAST_EYES);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_MEAT_HANGS);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SQUATTER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_YOUNG_SETTLER);
			break;
		case CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_C:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_BATTERED_HIGHWAY);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SHANY_TOWN);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_IMPROVISED_SHOP);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_YOUTH_WITH_BRANCH);
			queue.Enqueue (CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_YOUNG_SETTLER);
			break;
		case CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_D:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_BATTERED_HIGHWAY);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_OLD_TOWER);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_THUG);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_LARGE_BIRD);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_NOT_MUCH_HERE);
			break;
		case CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_E:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_BATTERED_HIGHWAY);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_ORANGE_CONES);
			queue.Enqueue (CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SOLDIERS_STEPOUT);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_STREET_GLOWS);
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SECOND_SOLDIER);
			queue.Enqueue (CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SEARCH_BODIES);
			break;
		case CAPTURE_ATTACK_SEQUENCE.IRON_MINE_CAPTURED:
			// The captured-mine sequences are one loot-or-leave step each, for revisiting a mine
			// that has already been cleared.
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.IRON_MINE_CAPTURED);
			break;
		case CAPTURE_ATTACK_SEQUENCE.COAL_MINE_CAPTURED:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.COAL_MINE_CAPTURED);
			break;
		case CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE_CAPTURED:
			queue.Enqueue(CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_CAPTURED);
			break;
		// Every declared sequence has a case above. Only a value outside the declared set gets an
		// empty queue, which the caller's Dequeue could not handle.
		default:
			break;
		}
		
		return queue;
	}
	
	/// <summary>
	/// Creates a venue info panel at the origin and makes it the tracked panel. It does not destroy
	/// the previous one. In a running capture that has already happened in ProceedToNextComponent.
	/// The caller must fill in the labels, texts, delegate and component before the panel is used.
	/// </summary>
	AttackVenueInfoScript InfoScript()
	{
		Transform attackVenueInfo = Instantiate(GameManagerScript.Instance.AttackVenueInfoPrefab) as Transform;
		
		attackVenueInfo.position = new Vector3(0,0,0);
			
			AttackVenueInfoScript script = attackVenueInfo.GetComponent<AttackVenueInfoScript>();
			
		// Recorded so the next transition can destroy this panel, and so AttackInfoOver can fetch
		// it again to show feedback.
		currentAttackView = attackVenueInfo.gameObject;
		return script;
	}
	
	/// <summary>
	/// Shows one capture step. Fight steps call LaunchEnemy with the matching enemy. Every other
	/// handled step opens an info panel with button labels, title, subtitle, AttackInfoOver as its
	/// callback and the step itself as its component. AttackInfoOver needs that component to know
	/// which step answered.
	/// </summary>
	void LaunchAttackComponent(CAPTURE_ATTACK_COMPONENTS comp)
	{
		
		
		if (comp == CAPTURE_ATTACK_COMPONENTS.HOUSE_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			// Label order matters: AttackInfoOver goes on for index 0 and calls Leave for index 1,
			// so the first label must be the forward action.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_GO_INSIDE), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_OLD_HOUSE);
			script.subtitle = GS(LanguageManager.StringKey.FM_OLD_HOUSE_REMAINS);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
			
			// The water refill happens as soon as the panel is shown, before the player picks a
			// button. Even choosing Leave keeps the water.
			DustyPathManager.Instance.hero.RefillWater();
			
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.HOUSE_OCCUPIED)
		{
			// The occupied house turns straight into a fight. After the win and loot,
			// OnLootComplete advances the queue.
			LaunchEnemy(ENEMY.HOUSE_MAN);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.HOUSE_UNOCCUPIED)
		{
			AttackVenueInfoScript script = InfoScript();
			// A single Loot button sends index 0. AttackInfoOver's branch for this step loots
			// regardless of the index.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_OLD_HOUSE);
			script.subtitle = GS(LanguageManager.StringKey.FM_OLD_HOUSE_ABANDONED);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.FRIENDLY_POST)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_GO_INSIDE), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_FRIENDLY_OUTPOST);
			script.subtitle = GS(LanguageManager.StringKey.FM_WATER_REPLENISHED);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
			
			// As with the house, the refill happens when the post panel appears, whether or not
			// the player then goes inside.
			DustyPathManager.Instance.hero.RefillWater();
			
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_IS_DARK)
		{
			AttackVenueInfoScript script = InfoScript();
			// The torch label is a promise kept in AttackInfoOver. Pressing it consumes one TORCH
			// and is refused with feedback when none are held.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_GO_INSIDE_WITH_TORCH), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			script.subtitle = GS(LanguageManager.StringKey.FM_CAVE_MOUTH);
			script.infoOverDelegate = AttackInfoOver;			
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SPLIT_EARTH)
		{
			AttackVenueInfoScript script = InfoScript();
			// A one-button narrative step. AttackInfoOver moves straight on for it.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_CONTINUE)};
			script.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			script.subtitle = GS(LanguageManager.StringKey.FM_EARTH_SPLITS);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_STARTLED_BEAST)
		{
			LaunchEnemy(ENEMY.DAMP_CAVE_STARTLED_BEAST);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_TORCH_DIES)
		{
			AttackVenueInfoScript script = InfoScript();
			// The second torch check in the cave. Lighting a new torch costs another TORCH, and
			// Leave ends the capture here.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LIGHT_TORCH), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			script.subtitle = GS(LanguageManager.StringKey.FM_TORCH_DIES);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_BODY_WANDERER)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			script.subtitle = GS(LanguageManager.StringKey.FM_BODY_WANDERER_IN_CAVERN);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SMALL_CACHE)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			script.subtitle = GS(LanguageManager.StringKey.FM_SMALL_SUPPLY_CACHE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_OLD_CAMP)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			script.subtitle = GS(LanguageManager.StringKey.FM_REMAINS_OF_CAMP);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_LIZARD)
		{
			LaunchEnemy(ENEMY.DAMP_CAVE_LIZARD);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_OLD_CASE)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DAMP_CAVE);
			script.subtitle = GS(LanguageManager.StringKey.FM_OLD_CASE_WEDGED);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_SUBURB)
		{
			AttackVenueInfoScript script = InfoScript();
			// Enter and Leave map to index 0 and 1. Leaving at the suburb ends the deserted-town
			// visit before any fight.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_SMALL_SUBURB_AHEAD);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCHOOL_HOUSE)
		{
			AttackVenueInfoScript script = InfoScript();
			// This school entrance is the town's torch gate and is handled like the cave mouth in
			// AttackInfoOver.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER_WITH_TORCH), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_SHATTERED_WINDOWS_SCHOOL);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER)
		{
			LaunchEnemy(ENEMY.DESERTED_TOWN_SCAVENGER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_DEFORMED_FIGURE)
		{
			LaunchEnemy(ENEMY.DESERTED_TOWN_DEFORMED_FIGURE);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_TENTACKLE)
		{
			LaunchEnemy(ENEMY.DESERTED_TOWN_TENTACKLE);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_PANICKED_SCAVENGER)
		{
			// The step name and enemy name differ in spelling (PANICKED against PANICK). This
			// mapping is where they are tied together.
			LaunchEnemy(ENEMY.DESERTED_TOWN_PANICK_SCAVENGER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_GYMNASIAM)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_GYMNASIUM_FOOT_STEPS);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER_CAMP)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_SCAVENGER_CAMP_IN_SCHOOL);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_CACHE)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_CACHE_IN_LOCKER);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_THUG)
		{
			LaunchEnemy(ENEMY.DESERTED_TOWN_THUG);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER_SUPPLIES)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_SCAVENGER_LOOKING_SUPPLIES);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_AMBUSH)
		{
			LaunchEnemy(ENEMY.DESERTED_TOWN_AMBUSH);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_OVERTURNED_CARAVAN)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_OVERTURNED_CARAVAN);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_BASKET)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_SMALL_BASKET);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_MAN_OVER_DEAD)
		{
			LaunchEnemy(ENEMY.DESERTED_TOWN_MAN);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_BEAST_CLASS)
		{
			LaunchEnemy(ENEMY.DESERTED_TOWN_BEAST);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_UNDER_DEAD_WANDERER)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_BENEATH_WANDERER_RAG);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_EYE_FOR_EYE)
		{
			// Handled like the other loot steps. AttackInfoOver has a matching loot table for it.
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_DESERTED_TOWN);
			script.subtitle = GS(LanguageManager.StringKey.FM_EYE_FOR_EYE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.IRON_MINE_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_GO_INSIDE_WITH_TORCH), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_IRON_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_OLD_MINE_SITS);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.IRON_MINE_LARGE_CREATURE)
		{
			LaunchEnemy(ENEMY.IRON_MINE_BEAST);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.IRON_MINE_SAFE)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_IRON_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_IRONMINE_BEAST_IS_DEAD);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.IRON_MINE_CAPTURED)
		{
			AttackVenueInfoScript script = InfoScript();
			// Revisiting a captured mine offers Loot or Leave. Loot goes through a loot view with
			// isRunawayHidden set.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_IRON_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_IRONMINE_SAFE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			// Unlike the iron mine, the coal and sulphur mines need no torch to attack. Index 0
			// goes straight on to the fights.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ATTACK), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_COAL_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_COALMINE_CAMP_FIRE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_MAN)
		{
			LaunchEnemy(ENEMY.COAL_MINE_MAN);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_CHIEF)
		{
			LaunchEnemy(ENEMY.COAL_MINE_CHIEF);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_SAFE)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_COAL_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_COALMINE_CRACKLING_OF_FIRE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_CAPTURED)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_COAL_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_COALMINE_SAFE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.FORGOTTEN_BFIELD_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_FORGOTTEN_BATTLEGROUND);
			script.subtitle = GS(LanguageManager.StringKey.FM_BATTLE_WAS_FOUGHT_HERE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ATTACK), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_SULPHER_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_SULPHERMINE_MILITARY_SETUP);
			script.infoOverDelegate = AttackInfoOver;
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_FIRST_SOLDIER)
		{
			LaunchEnemy(ENEMY.SULPHER_MINE_SOLDIER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_SECOND_SOLDIER)
		{
			LaunchEnemy(ENEMY.SULPHER_MINE_SECOND_SOLDIER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_GRIZZLED_SOLDIER)
		{
			LaunchEnemy(ENEMY.SULPHER_MINE_GRIZZLED_SOLDIER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_SAFE)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_SULPHER_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_MILITARTY_IS_CLEARED);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_CAPTURED)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_SULPHER_MINE);
			script.subtitle = GS(LanguageManager.StringKey.FM_SULPHER_MINE_IS_SAFE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.BORE_HOLE_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_BORE_HOLE);
			script.subtitle = GS(LanguageManager.StringKey.FM_HUGE_HOLE_CUT_DEEP);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_MURKY_SWAMP);
			script.subtitle = GS(LanguageManager.StringKey.FM_ROTTING_REEDS);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_TALK)
		{
			AttackVenueInfoScript script = InfoScript();
			// This option needs a JEWEL, which AttackInfoOver takes when the player goes on.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_TALK_WITH_JEWEL), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_MURKY_SWAMP);
			script.subtitle = GS(LanguageManager.StringKey.FM_MOSS_COVERED_CABIN);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_FLEETS)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_CONTINUE)};
			script.title = GS(LanguageManager.StringKey.FM_MURKY_SWAMP);
			script.subtitle = GS(LanguageManager.StringKey.FM_WANDERER_TAKES_JEWEL);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_PENNANCE)
		{
			AttackVenueInfoScript script = InfoScript();
			// A one-button step. AttackInfoOver goes on for it regardless of the label.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_WALK_AWAY)};
			script.title = GS(LanguageManager.StringKey.FM_MURKY_SWAMP);
			script.subtitle = GS(LanguageManager.StringKey.FM_UNFATHOMABLE_DESTRUCTION);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_ABOUT_HER)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_MURKY_SWAMP);
			script.subtitle = GS(LanguageManager.StringKey.FM_HE_ASKS_HER);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_FORTRESS_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			// Attacking here leads to the ALIENSHIP_FORTRESS fight queued next. Leaving ends the
			// crashed-ship visit before it.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ATTACK), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_FORTRESS_WITH_CAPTAIN);
			script.subtitle = GS(LanguageManager.StringKey.FM_CAPTAIN_SIGNALS);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_FORTRESS)
		{
			// The fortress fight. After it is won and looted, the queue goes on to the ship's info
			// step.
			LaunchEnemy(ENEMY.ALIENSHIP_FORTRESS);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_INFO)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_SALVAGE), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_CRASHED_SHIP);
			script.subtitle = GS(LanguageManager.StringKey.FM_FAMILAR_CURVED_VESSEL);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_MIGHT_FLY)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_CONTINUE)};
			script.title = GS(LanguageManager.StringKey.FM_CRASHED_SHIP);
			script.subtitle = GS(LanguageManager.StringKey.FM_IT_MIGHT_FLY);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_TRANSMITTER_FOUND)
		{
			AttackVenueInfoScript script = InfoScript();
			// Taking the transmitter only advances the queue. AttackInfoOver adds no supply for
			// it.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_TAKE_IT)};
			script.title = GS(LanguageManager.StringKey.FM_TRANSMITTER);
			script.subtitle = GS(LanguageManager.StringKey.FM_GLOWING_ITEM_FOUND);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_CAPTAIN_BEGS)
		{
			AttackVenueInfoScript script = InfoScript();
			// The last step of the crashed-ship sequence. Its one button calls
			// ProceedToNextComponent, which finds the queue empty and marks the place captured.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_HALF_DEAD_CAPTAIN);
			script.subtitle = GS(LanguageManager.StringKey.FM_HE_PLEADS);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_BATTERED_HIGHWAY)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_BATTERED_HIGHWAY);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_ORANGE_CONES)
		{
			AttackVenueInfoScript script = InfoScript();
			// Continue and Leave again map to index 0 and 1. Every two-button ruined-city step
			// follows that convention.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_CONTINUE), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_ORANGE_CONES);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SHOT_ECHOES)
		{
			LaunchEnemy(ENEMY.RUINED_CITY_FIRST_SOLDIER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_MORE_VOICES)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_MORE_VOICES_HEARD);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SECOND_SOLDIER)
		{
			LaunchEnemy(ENEMY.RUINED_CITY_SECOND_SOLDIER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SEARCH_BODIES)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_SEARCHING_BODIES);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SHANY_TOWN)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_CONTINUE), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_SHANTY_TOWN);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_DOWNCAST_EYES)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_CONTINUE), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_DOWNCAST_EYES);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_MEAT_HANGS)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_STRIP_MEAT_HANG);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SQUATTER)
		{
			LaunchEnemy(ENEMY.RUINED_CITY_SQUATTER);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_YOUNG_SETTLER)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_YOUNG_SETTLER);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_IMPROVISED_SHOP)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_IMPROVISED_SHOP);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_YOUTH_WITH_BRANCH)
		{
			LaunchEnemy(ENEMY.RUINED_CITY_YOUTH);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_OLD_TOWER)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_INTACT_OLD_TOWER);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_THUG)
		{
			LaunchEnemy(ENEMY.RUINED_CITY_THUG);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_LARGE_BIRD)
		{
			LaunchEnemy(ENEMY.RUINED_CITY_BIRD);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_NOT_MUCH_HERE)
		{
			AttackVenueInfoScript script = InfoScript();
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_LOOT)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_NOT_MUCH_HERE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SOLDIERS_STEPOUT)
		{
			LaunchEnemy(ENEMY.RUINED_CITY_SOLDIERS);
		}
		else if(comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_STREET_GLOWS)
		{
			AttackVenueInfoScript script = InfoScript();
			// The last info step of RUINED_CITY_E before the second soldier fight and the search
			// of the bodies.
			script.buttonLabels = new List<string>{GS(LanguageManager.StringKey.FM_ENTER), GS(LanguageManager.StringKey.FM_LEAVE)};
			script.title = GS(LanguageManager.StringKey.FM_RUINED_CITY);
			script.subtitle = GS(LanguageManager.StringKey.FM_WIND_CARRY_GUN_FIRE);
			script.infoOverDelegate = AttackInfoOver;
			script.component = comp;
		}
	}
	
	/// <summary>
	/// Moves a capture to its next step, or finishes it. It destroys the current panel, then either
	/// launches the next queued step or, when the queue is empty, marks the place captured and
	/// tells the map the fight is over. Outside capture mode it does nothing.
	/// </summary>
	void ProceedToNextComponent()
	{
		if (isCurrentlyCapturingPlace)
		{
			Destroy (currentAttackView);
			// When the queue still has steps, the next one launches and capture mode stays on. The
			// later steps are started again through this same method.
			if (currentPlaceCaptureQueue.Count > 0)
				LaunchAttackComponent(currentPlaceCaptureQueue.Dequeue());
			
			else
			{
				// Reaching the end of the queue is the only path that marks the place captured. It
				// is done before capture mode is cleared and the map is notified.
				mapViewScript.SetCurrentPlaceCaptured();
				isCurrentlyCapturingPlace = false;
				mapViewScript.OnFightOver();
			}
		}
		else
		{
			//intentionally left empty, there is no ProceedToNextComponent for customizable enemies;
		}
	}
	
	/// <summary>
	/// Ends a capture early at the player's choice. The panel is destroyed and the map notified
	/// without marking the place captured, and capture mode is cleared in every case.
	/// </summary>
	void Leave()
	{
		if (isCurrentlyCapturingPlace)
		{
			Destroy (currentAttackView);
			mapViewScript.OnFightOver();
		}
		else
		{
			//intentionally left empty, there is no ProceedToNextComponent for customizable enemies;
		}
		// Cleared unconditionally, so calling Leave outside a capture is harmless and leaves the
		// flag false.
		isCurrentlyCapturingPlace = false;
	}
	
	/// <summary>
	/// Button callback from every venue info panel. Which step sent it and which button index was
	/// pressed decide the result: go on, leave, pay a torch or jewel to go on, or open a loot view
	/// with a freshly rolled supply table. An unhandled step or an index other than 0 or 1 on a
	/// two-button step does nothing and leaves the panel open.
	/// </summary>
	public void AttackInfoOver(CAPTURE_ATTACK_COMPONENTS comp, int index)
	{
		// A new object is built for every press, carrying the hero, though only the loot branches
		// hand it on to LoadLootView.
		AttackObject obj = new AttackObject();
		obj.hero = DustyPathManager.Instance.hero;
		
		if (comp == CAPTURE_ATTACK_COMPONENTS.HOUSE_INFO)
		{
			// Index 0 is the first label (go inside) and index 1 the second (leave). Other indexes
			// fall through with no effect.
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.HOUSE_UNOCCUPIED)
		{
			// Each range excludes its upper bound. CURED_MEAT is 5 to 9, and LEATHER and CLOTH are
			// 1 to 4 each.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(1,5)}
			};
			// Set for loot that comes without a fight: the unoccupied house, the friendly post,
			// captured mines, the forgotten battlefield and the bore hole. The loot view receives
			// it through the object.
			obj.isRunawayHidden = true;
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.FRIENDLY_POST)
		{
			if (index == 0)
			{
				obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
				{
					{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)}
				};
				obj.isRunawayHidden = true;
				LoadLootView(obj);
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_IS_DARK)
		{
			if (index == 0)
			{
				// Checking ContainsKey first means a hero with no TORCH entry is refused instead
				// of hitting a missing key. A count of 0 is refused the same way.
				if (DustyPathManager.Instance.hero.supplies.ContainsKey(SupplyManager.SUPPLY.TORCH) && DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] > 0)
				{
				// Worked example: a hero holding 3 torches drops to 2 and the capture moves on.
				// With 1 torch the count reaches 0 and the next torch check will refuse.
				DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] = DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] - 1;
					ProceedToNextComponent();
				}
				else
				{
					// Refusal keeps the same info panel open and shows feedback on it. The capture
					// neither advances nor ends, so the player can still choose Leave.
					AttackVenueInfoScript script = currentAttackView.GetComponent<AttackVenueInfoScript>();
					script.Feedback(GS(LanguageManager.StringKey.FM_TORCH_NOT_AVAILABLE), false);
				}
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SPLIT_EARTH)
		{
			// A one-button step, so the index is not checked.
			ProceedToNextComponent();
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_TORCH_DIES)
		{
			if (index == 0)
			{
				if (DustyPathManager.Instance.hero.supplies.ContainsKey(SupplyManager.SUPPLY.TORCH) && DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] > 0)
				{
				DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] = DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] - 1;
					ProceedToNextComponent();
				}
				else
				{
					AttackVenueInfoScript script = currentAttackView.GetComponent<AttackVenueInfoScript>();
					script.Feedback(GS(LanguageManager.StringKey.FM_TORCH_NOT_AVAILABLE), false);
				}
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_BODY_WANDERER)
		{
			// The IRON_SWORD is always exactly one. CURED_MEAT and TORCH are 1 to 4 each, which
			// can restock the torches the cave consumes.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.IRON_SWORD, 1},
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.TORCH, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_SMALL_CACHE)
		{
			// The richest cave cache: five materials at 5 to 9 each plus 1 to 4 BOLAS.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.IRON, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.STEEL, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.BOLAS, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_OLD_CAMP)
		{
			// Range(1,10) gives 1 to 9 CURED_MEAT.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,10)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DAMP_CAVE_OLD_CASE)
		{
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.STEEL_SWORD, 1},
				{SupplyManager.SUPPLY.BOLAS, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_SUBURB)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCHOOL_HOUSE)
		{
			if (index == 0)
			{
				if (DustyPathManager.Instance.hero.supplies.ContainsKey(SupplyManager.SUPPLY.TORCH) && DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] > 0)
				{
				DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] = DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] - 1;
					ProceedToNextComponent();
				}
				else
				{
					AttackVenueInfoScript script = currentAttackView.GetComponent<AttackVenueInfoScript>();
					script.Feedback(GS(LanguageManager.StringKey.FM_TORCH_NOT_AVAILABLE), false);
				}
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_GYMNASIAM)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER_CAMP)
		{
			// Here STEEL_SWORD is a random count of 5 to 9 rather than a fixed 1, and STEEL rolls
			// 10 to 19.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.STEEL_SWORD, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.STEEL, UnityEngine.Random.Range(10,20)},
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.BOLAS, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_CACHE)
		{
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.TORCH, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SCAVENGER_SUPPLIES)
		{
			// Besides ordinary loot, this table gives 5 to 9 COAL.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.COAL, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.LEATHER, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.BOLAS, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_OVERTURNED_CARAVAN)
		{
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,10)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.TORCH, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_SMALL_BASKET)
		{
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,10)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_UNDER_DEAD_WANDERER)
		{
			// The only deserted-town loot that always includes one RIFLE, with 1 to 4 BULLET.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.RIFLE, 1},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.DESERTED_TOWN_EYE_FOR_EYE)
		{
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.IRON, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.TORCH, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.BOLAS, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.IRON_MINE_INFO)
		{
			if (index == 0)
			{
				// The iron mine entrance uses the same torch gate as the cave mouth and the
				// school: one TORCH is taken on success, and feedback is shown on failure.
				if (DustyPathManager.Instance.hero.supplies.ContainsKey(SupplyManager.SUPPLY.TORCH) && DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] > 0)
				{
				DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] = DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.TORCH] - 1;
					ProceedToNextComponent();
				}
				else
				{
					AttackVenueInfoScript script = currentAttackView.GetComponent<AttackVenueInfoScript>();
					script.Feedback(GS(LanguageManager.StringKey.FM_TORCH_NOT_AVAILABLE), false);
				}
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.IRON_MINE_SAFE)
		{
			// IRON rolls 20 to 29. The captured-mine revisit below uses the same range.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.IRON, UnityEngine.Random.Range(20,30)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.IRON_MINE_CAPTURED)
		{
			if (index == 0)
			{
				obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
				{
					{SupplyManager.SUPPLY.IRON, UnityEngine.Random.Range(20,30)}
				};
				obj.isRunawayHidden = true;
				LoadLootView(obj);
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_INFO)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_SAFE)
		{
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.COAL, UnityEngine.Random.Range(5,10)}
			};
			// The first clear of the coal mine gives 5 to 9 COAL. Later visits to the captured
			// mine give 10 to 14.
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.COAL_MINE_CAPTURED)
		{
			if (index == 0)
			{
				obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
				{
					{SupplyManager.SUPPLY.COAL, UnityEngine.Random.Range(10,15)}
				};
				obj.isRunawayHidden = true;
				LoadLootView(obj);
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.FORGOTTEN_BFIELD_INFO)
		{
			// Worked example of the bounds: CARBINE uses Range(1,2) and ALIEN_ALLOY uses
			// Range(1,2), so each is always exactly 1. RIFLE is 1 to 4, BULLET 10 to 19, and
			// BATTERY and GRANADE 5 to 9 each.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.RIFLE, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(10,20)},
				{SupplyManager.SUPPLY.CARBINE, UnityEngine.Random.Range(1,2)},
				{SupplyManager.SUPPLY.BATTERY, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.GRANADE, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.ALIEN_ALLOY, UnityEngine.Random.Range(1,2)}
			};
			obj.isRunawayHidden = true;
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_INFO)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_SAFE)
		{
			// SULPHER rolls 10 to 14 both on the first clear and on each visit to the captured
			// mine.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.SULPHER, UnityEngine.Random.Range(10,15)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.SULPHUR_MINE_CAPTURED)
		{
			if (index == 0)
			{
				obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
				{
					{SupplyManager.SUPPLY.SULPHER, UnityEngine.Random.Range(10,15)}
				};
				obj.isRunawayHidden = true;
				LoadLootView(obj);
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.BORE_HOLE_INFO)
		{
			// Range(2,3) can only return 2, so the bore hole always yields two ALIEN_ALLOY.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.ALIEN_ALLOY, UnityEngine.Random.Range(2,3)}
			};
			obj.isRunawayHidden = true;
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_INFO)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_TALK)
		{
			if (index == 0)
			{
				// Same gate shape as the torch checks, but for JEWEL. A missing entry or a count
				// of 0 shows the jewel feedback and keeps the panel open.
				if (DustyPathManager.Instance.hero.supplies.ContainsKey(SupplyManager.SUPPLY.JEWEL) && DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.JEWEL] > 0)
				{
				// One jewel is spent on success. For example, 1 jewel becomes 0 and the swamp
				// sequence goes on to the next step.
				DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.JEWEL] = DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.JEWEL] - 1;
					ProceedToNextComponent();
				}
				else
				{
					AttackVenueInfoScript script = currentAttackView.GetComponent<AttackVenueInfoScript>();
					script.Feedback(GS(LanguageManager.StringKey.FM_JEWEL_NOT_AVAILABLE), false);
				}
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_FLEETS)
		{
			// The later swamp steps each have a single button and simply move on. After the last
			// one the queue is empty and the swamp is marked captured.
			ProceedToNextComponent();
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_PENNANCE)
		{
			ProceedToNextComponent();
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.MURKY_SWAMP_ABOUT_HER)
		{
			ProceedToNextComponent();
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_FORTRESS_INFO)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_TRANSMITTER_FOUND)
		{
			// Both remaining crashed-ship steps go on without loot. After the captain's step the
			// queue is empty, which completes the capture.
			ProceedToNextComponent();
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_CAPTAIN_BEGS)
		{
			ProceedToNextComponent();
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_INFO)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.CRAHSED_SHIP_MIGHT_FLY)
		{
			obj.isRunawayHidden = true;
			ProceedToNextComponent();
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_BATTERED_HIGHWAY)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_ORANGE_CONES)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_MORE_VOICES)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SEARCH_BODIES)
		{
			// Always includes one RIFLE, with 1 to 4 CURED_MEAT and 5 to 9 BULLET. Both
			// RUINED_CITY_A and RUINED_CITY_E end with this step.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.BULLET, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.RIFLE, 1}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_SHANY_TOWN)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_DOWNCAST_EYES)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_MEAT_HANGS)
		{
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_YOUNG_SETTLER)
		{
			// Always one STEEL_SWORD, with 5 to 9 CURED_MEAT and 1 to 4 BOLAS. It closes both
			// RUINED_CITY_B and RUINED_CITY_C.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(5,10)},
				{SupplyManager.SUPPLY.BOLAS, UnityEngine.Random.Range(1,5)},
				{SupplyManager.SUPPLY.STEEL_SWORD, 1}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_IMPROVISED_SHOP)
		{
			// Both entries are fixed at 1, so the shop always yields one STEEL_SWORD and one
			// RIFLE.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.STEEL_SWORD, 1},
				{SupplyManager.SUPPLY.RIFLE, 1}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_OLD_TOWER)
		{
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_NOT_MUCH_HERE)
		{
			// Range(1,4) gives 1 to 3 CURED_MEAT. ALIEN_ALLOY is fixed at 1, and CLOTH is 1 to 4.
			obj.enemySupply = new Dictionary<SupplyManager.SUPPLY, int>()
			{
				{SupplyManager.SUPPLY.CURED_MEAT, UnityEngine.Random.Range(1,4)},
				{SupplyManager.SUPPLY.ALIEN_ALLOY, 1},
				{SupplyManager.SUPPLY.CLOTH, UnityEngine.Random.Range(1,5)}
			};
			LoadLootView(obj);
		}
		else if (comp == CAPTURE_ATTACK_COMPONENTS.RUINED_CITY_STREET_GLOWS)
		{
			// Going on leads to the second soldier fight queued next in RUINED_CITY_E. Leaving
			// ends the visit before it.
			if (index == 0)
			{
				ProceedToNextComponent();
			}
			else if (index == 1)
			{
				Leave();
			}
		}
	}
	
}
