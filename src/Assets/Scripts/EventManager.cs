/*
 * Keeps one done flag per DREVENT and turns the first completion of each event into its story
 * consequences, and in Update schedules the plague and random visitors once a hut stands.
 * SetEventDone is the single entry point: it marks the flag, then Follow runs that event's row of
 * the story table, which can set further events through Set, so one call may cascade through
 * several events. Lines go to NotificationManager, either straight onto the board (Say) or queued
 * as cart pieces (Tell) whose unloading calls SetEventDone back. The flags and both timers share
 * one save file, and LoadData in Start must run before any flag is read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Key = LanguageManager.StringKey;
using Visitor = AlertManager.PREDEFINED_ALERT;

// The village's story: which events are done, what each one brings the first time it is done, and the visitors.
public class EventManager : BaseManager
{
	/// <summary>
	/// Each member's position is its index into done and into the saved array, so reordering or
	/// inserting members changes which saved flag means which event; the member count sizes a new
	/// game's array.
	/// </summary>
	public enum DREVENT
	{
		ALIEN_EGG_FOUND,
		ALL_COVERSATION_FINISHED,
		ARMOURY_BUILT,
		ARMOURY_UNLOCKED,
		BUILDER_ALREADY_REVEALED,
		BUILD_BUTTON_UNLOCKED,
		CART_BUILT,
		CART_UNLOCKED,
		CASK_BOUGHT,
		CAUGHT_THEIF,
		COAL_MINE_CAPTURED,
		COMPASS_AVAILABLE_TO_BUY,
		COMPASS_IS_BOUGHT,
		CONVOY_BOUGHT,
		DEAD_ALIEN_FOUND,
		DUSTY_PATH_ALREADY_REVEALED,
		DUSTY_PATH_UNLOCKED,
		EVEASION_PERK_EARNED,
		FIEST_EGG,
		FIRST_ALIEN_ALLOY,
		FIRST_BAIT,
		FIRST_BATTERY,
		FIRST_BOLAS,
		FIRST_BONESPEAR,
		FIRST_BULLET,
		FIRST_CANNON,
		FIRST_CANNON_BALL,
		FIRST_CARBINE,
		FIRST_CHICKEN,
		FIRST_CLOTH,
		FIRST_COAL,
		FIRST_CORN,
		FIRST_CORN_PLANTED,
		FIRST_COW,
		FIRST_CURED_MEAT,
		FIRST_DEATH,
		FIRST_FIRE_LIT,
		FIRST_FUR,
		FIRST_GRANADE,
		FIRST_IRON,
		FIRST_IRON_SWORD,
		FIRST_JEWEL,
		FIRST_KATANA,
		FIRST_LEATHER,
		FIRST_MEAT,
		FIRST_MILK,
		FIRST_PLAGUE_ATTACK,
		FIRST_RIFLE,
		FIRST_ROOSTER,
		FIRST_SCALE,
		FIRST_STEEL,
		FIRST_STEEL_SWORD,
		FIRST_SULPHER,
		FIRST_TEETH,
		FIRST_TORCH,
		FIRST_WOOD_IS_BROUGHT,
		GAME_STARTED,
		GASTRONOME_PERK_EARNED,
		HUT_BUILT,
		HUT_UNLOCKED,
		IRON_ARMOUR_BOUGHT,
		IRON_MINE_CAPTURED,
		LEATHER_ARMOUR_BOUGHT,
		LODGE_BUILT,
		LODGE_UNLOCKED,
		MERCHANT_ALREADY_REVEALED,
		MULTI_CANNON_BOUGHT,
		PRECISION_PERK_EARNED,
		RUCKSACK_BOUGHT,
		SCOUT_PERK_EARNED,
		SECOND_DEATH,
		SILENT_FOREST_UNLOCKED,
		SILENT_FORST_ALREADY_REVEALED,
		SMOKEHOUSE_BUILT,
		SMOKEHOUSE_UNLOCKED,
		STARSHIP_UNLOCKED,
		STAR_SHIP_FOUND,
		STEALTHY_PERK_EARNED,
		STEELWORKS_BUILT,
		STEELWORKS_UNLOCKED,
		STEEL_ARMOUR_BOUGHT,
		STRAGER_WOKE_UP,
		STRENTH_PERK_EARNED,
		SULPHER_MINE_CAPTURED,
		SUPPLIES_UNLOCKED,
		SUPPPLIES_ALREADY_REVEALED,
		TANNERY_BUILT,
		TANNERY_UNLOCKED,
		THIEVES_ARE_THERE,
		THIEVES_HAVE_STARTED,
		TOWN_IS_BIG,
		TRADEPOST_UNLOCKED,
		TRADING_POST_BUILT,
		TRAPS_BUILT,
		TRAP_UNLOCKED,
		WAGON_BOUGHT,
		WATERSKIN_BOUGHT,
		WATER_TANK_BOUGHT,
		WISE_FARMER_ADVISE,
		WORKSHOP_ALREADY_REVEALED,
		WORKSHOP_BUILT,
		WORKSHOP_UNLOCKED
	}

	public static EventManager Instance;

	/// <summary>
	/// Public and saved; Update adds frame time to it and compares the sum with plaguePeriod.
	/// </summary>
	public float timeElapsedSinceLastPlague = 0f;
	/// <summary>
	/// The first visitor comes after 180 s of counting, which only starts once a hut is built and
	/// pauses on the map, space and game-over views.
	/// </summary>
	private float timeToNextVisitor = 3f * 60f;
	/// <summary>
	/// 15 minutes, 900 s.
	/// </summary>
	private const float plaguePeriod = 15f * 60f;
	/// <summary>
	/// One flag per DREVENT, indexed by its int value; null until LoadData runs.
	/// </summary>
	private bool[] done;

	// Data saved
	private string filePath = "events.dat";

	private void Awake()
	{
		// A second instance logs an error but still replaces Instance, so the last one to wake
		// wins.
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of EventManager!");
		}
		Instance = this;
	}

	void Start()
	{
		LoadData();
	}

	// Once the village has huts: thieves come to large stores, the plague on its own timer, a visitor every few minutes.
	void Update()
	{
		// Nothing below runs before the first hut, so the visitor and plague timers stay frozen
		// until then.
		if (!IsEventDone(DREVENT.HUT_BUILT))
		{
			return;
		}

		// Checked every frame before the view test, so thieves can be flagged even on the map;
		// after the first time SetEventDone returns at once.
		if (SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.WOOD) >= 5000)
		{
			SetEventDone(DREVENT.THIEVES_ARE_THERE);
		}

		// Visitors and the plague come to the village's screens; their timers wait on the map, in space and at the game's end.
		GameManagerScript.View view = GameManagerScript.Instance.activeMainView;
		if (view == GameManagerScript.View.Map || view == GameManagerScript.View.Spaceview || view == GameManagerScript.View.GameOver)
		{
			return;
		}

		// The plague stays due until it is shown (its answer starts the timer again): asked for when no alert is open, again 5 s on.
		timeElapsedSinceLastPlague += Time.deltaTime;
		if (timeElapsedSinceLastPlague > plaguePeriod && GameManagerScript.Instance.currentView.GetComponent<AlertViewScript>() == null)
		{
			timeElapsedSinceLastPlague = plaguePeriod - 5f;
			AlertManager.Instance.ShowAlert(Visitor.PLAGUE);
		}

		timeToNextVisitor -= Time.deltaTime;
		if (timeToNextVisitor <= 0)
		{
			// Random.Range with int bounds excludes the maximum, so the next gap is 3, 4 or 5
			// minutes: 180, 240 or 300 s.
			timeToNextVisitor = Random.Range(3, 6) * 60f;
			AlertManager.Instance.ShowAlert(NextVisitor());
		}
	}

	// One of the visitors that fit the village as it is now.
	Visitor NextVisitor()
	{
		// Six visitors are always possible, the checks below add more, and each list entry is
		// equally likely. Example: with traps and hunters but no other progress the list has 8
		// entries, each drawn 1 time in 8.
		List<Visitor> fitting = new List<Visitor> { Visitor.WOOD_WRAPPED, Visitor.SNARLING_BEAST, Visitor.SCRATCHING_NOISE, Visitor.SELLER, Visitor.BEGGER, Visitor.GAMBLER };
		if (WorkForceManager.Instance.TotalTrapCount() > 0) fitting.Add(Visitor.TORN_TRAPS);
		if (WorkForceManager.Instance.workforce[WorkForceManager.WORKER.HUNTER] > 0) fitting.Add(Visitor.GUN_SHOT);
		// The thief, wise farmer, dead alien and alien eggs each stop fitting once the event
		// checked beside them is done.
		if (IsEventDone(DREVENT.THIEVES_ARE_THERE) && !IsEventDone(DREVENT.CAUGHT_THEIF)) fitting.Add(Visitor.THIEF);
		if (IsEventDone(DREVENT.DUSTY_PATH_UNLOCKED)) fitting.AddRange(new Visitor[] { Visitor.SCOUT, Visitor.MASTER });
		if (IsEventDone(DREVENT.DUSTY_PATH_UNLOCKED) && !IsEventDone(DREVENT.WISE_FARMER_ADVISE)) fitting.Add(Visitor.WISE_FARMER);
		if (IsEventDone(DREVENT.STAR_SHIP_FOUND) && !IsEventDone(DREVENT.DEAD_ALIEN_FOUND)) fitting.Add(Visitor.DEAD_ALIEN);
		if (IsEventDone(DREVENT.STAR_SHIP_FOUND) && !IsEventDone(DREVENT.ALIEN_EGG_FOUND)) fitting.Add(Visitor.ALIEN_EGGS);
		// With int bounds this returns 0 to Count - 1, so every entry can be drawn and the index
		// stays in range.
		return fitting[Random.Range(0, fitting.Count)];
	}

	public bool IsEventDone(DREVENT e)
	{
		// Precondition: LoadData has run, since done is null before Start.
		return done[(int)e];
	}

	// The first time an event is done its consequences follow; later calls do nothing,
	// except that every hut and every trap built adds one to the village.
	public void SetEventDone(DREVENT e)
	{
		if (e == DREVENT.HUT_BUILT)
		{
			WorkForceManager.Instance.AddHut();
		}
		else if (e == DREVENT.TRAPS_BUILT)
		{
			WorkForceManager.Instance.AddTrap();
		}

		if (done[(int)e])
		{
			return;
		}
		// The flag is set before Follow, so a cascade through Set cannot re-enter this event, and
		// the alien case in Follow already sees the current event as done.
		done[(int)e] = true;
		Follow(e);
	}

	/// <summary>
	/// SetGameStarted, SetFirstFire and SetFirstWoodReturn are named shortcuts for SetEventDone.
	/// </summary>
	public void SetGameStarted()
	{
		SetEventDone(DREVENT.GAME_STARTED);
	}

	public void SetFirstFire()
	{
		SetEventDone(DREVENT.FIRST_FIRE_LIT);
	}

	public void SetFirstWoodReturn()
	{
		SetEventDone(DREVENT.FIRST_WOOD_IS_BROUGHT);
	}

	// The story, as a table: event done for the first time -> the events that follow (Set), the visitor who comes,
	// the lines on the board (Say) or told a piece per cart trip (Tell: the last piece sets its event), the place
	// that gets something new, the sound.
	void Follow(DREVENT e)
	{
		GameManagerScript game = GameManagerScript.Instance;
		// Events with no case here, such as CART_UNLOCKED or FIRST_COAL, are only marked done.
		switch (e)
		{
		case DREVENT.GAME_STARTED:
			Say(Key.EM_VISION_BEFRIENDS);
			break;
		case DREVENT.FIRST_FIRE_LIT:
			AlertManager.Instance.ShowAlert(Visitor.INITIAL_ALERT);
			Say(Key.EM_LIGHT_SPILLS, Key.EM_RAGGED_STRANGER, Key.EM_STRANGER_SHIVERS, Key.EM_WOOD_RUNS_LOW);
			Set(DREVENT.SILENT_FOREST_UNLOCKED);
			break;
		case DREVENT.FIRST_WOOD_IS_BROUGHT:
			// Only the third piece carries STRAGER_WOKE_UP. The first two carry this event, which
			// is already done, so unloading them sets nothing new and the stranger wakes with the
			// third.
			Tell(e, DREVENT.STRAGER_WOKE_UP, Key.EM_HOPE_SHE_RECOVERS, Key.EM_BREATHING_CALMS, Key.EM_WOKEN_UP);
			break;
		case DREVENT.STRAGER_WOKE_UP:
			SoundManagerScript.Instance.MakeHerIntroSound();
			// Neither unlocked event has a case of its own, so both are only marked.
			Set(DREVENT.BUILD_BUTTON_UNLOCKED, DREVENT.CART_UNLOCKED);
			Say(Key.EM_CAN_MAKE_CART);
			// Raises GameManagerScript's builder-is-new flag; rows below raise the matching flags
			// for the screens they change.
			game.buttonTitleBuilderNew = true;
			break;
		case DREVENT.CART_BUILT:
			Set(DREVENT.TRAP_UNLOCKED);
			Say(Key.EM_CAN_MAKE_TRAP);
			game.buttonTitleBuilderNew = true;
			break;
		case DREVENT.TRAPS_BUILT:
			Set(DREVENT.HUT_UNLOCKED, DREVENT.SUPPLIES_UNLOCKED);
			Say(Key.EM_MORE_WANDERERS_OUT_THERE);
			game.buttonTitleBuilderNew = true;
			break;
		case DREVENT.HUT_BUILT:
			// Runs only for the first hut; later huts still reach WorkForceManager through
			// SetEventDone but not this row.
			Set(DREVENT.LODGE_UNLOCKED, DREVENT.TRADEPOST_UNLOCKED);
			Say(Key.EM_HELP_HUNT);
			game.buttonTitleBuilderNew = true;
			break;
		case DREVENT.LODGE_BUILT:
			Set(DREVENT.SMOKEHOUSE_UNLOCKED);
			Say(Key.EM_COREMEAT_SPOIL, Key.EM_SMOKEHOUSE_WILL_HELP);
			game.buttonTitleBuilderNew = true;
			game.buttonTitleSilentForestNew = true;
			break;
		case DREVENT.TRADING_POST_BUILT:
			Set(DREVENT.COMPASS_AVAILABLE_TO_BUY, DREVENT.TANNERY_UNLOCKED);
			Say(Key.EM_COMMERCE_EASIER, Key.EM_LEATHER_USEFUL);
			game.buttonTitleMerchantNew = true;
			game.buttonTitleBuilderNew = true;
			break;
		case DREVENT.SMOKEHOUSE_BUILT:
			Set(DREVENT.WORKSHOP_UNLOCKED);
			Say(Key.EM_SEEMS_UNCONVINCED, Key.EM_WITH_RELUCTANCE, Key.EM_TORCH_TO_LIGHT);
			game.buttonTitleBuilderNew = true;
			game.buttonTitleSilentForestNew = true;
			break;
		// The three builds fall through to one shared step.
		case DREVENT.TANNERY_BUILT:
		case DREVENT.STEELWORKS_BUILT:
		case DREVENT.ARMOURY_BUILT:
			game.buttonTitleSilentForestNew = true;
			break;
		case DREVENT.WORKSHOP_BUILT:
			game.buttonTitleWorkshopNew = true;
			break;
		case DREVENT.COMPASS_IS_BOUGHT:
			Set(DREVENT.DUSTY_PATH_UNLOCKED);
			Say(Key.EM_COMPASS_SPINS, Key.EM_THROUGH_THICK);
			break;
		case DREVENT.TOWN_IS_BIG:
			Say(Key.EM_SHE_GRATEFUL, Key.EM_TOWN_BOOMING);
			break;
		// Reached from Update once wood reaches 5000.
		case DREVENT.THIEVES_ARE_THERE:
			Say(Key.EM_MISSIING_SUPPLIES);
			break;
		case DREVENT.CAUGHT_THEIF:
			Say(Key.EM_ROADS_SAFTEY);
			break;
		case DREVENT.FIRST_PLAGUE_ATTACK:
			Say(Key.EM_BAFFLED_BY_PLAGUE, Key.EM_PLEADS_DISCUSS);
			break;
		case DREVENT.WISE_FARMER_ADVISE:
			Set(DREVENT.GASTRONOME_PERK_EARNED);
			Say(Key.EM_EXPECTATIONS);
			game.buttonTitleSilentForestNew = true;
			break;
		case DREVENT.IRON_MINE_CAPTURED:
			Say(Key.EM_TO_IRON_MINE, Key.EM_SHE_CALMS_DOWN, Key.EM_TRUST_STRENGTH, Key.EM_PLACE_IN_HEART, Key.EM_ALL_HIDDEN);
			game.buttonTitleSilentForestNew = true;
			// Whichever mine is captured second unlocks the steelworks. Say runs before Set here,
			// so the mine's lines reach the board first and the steelworks line lands above them.
			if (IsEventDone(DREVENT.COAL_MINE_CAPTURED)) Set(DREVENT.STEELWORKS_UNLOCKED);
			break;
		case DREVENT.COAL_MINE_CAPTURED:
			Say(Key.EM_TO_COAL_MINE, Key.EM_DECLARES_PRIDE);
			game.buttonTitleSilentForestNew = true;
			if (IsEventDone(DREVENT.IRON_MINE_CAPTURED)) Set(DREVENT.STEELWORKS_UNLOCKED);
			break;
		case DREVENT.STEELWORKS_UNLOCKED:
			Say(Key.EM_BUILD_TO_CONQUER);
			game.buttonTitleBuilderNew = true;
			break;
		case DREVENT.SULPHER_MINE_CAPTURED:
			// Set runs before Say here, so the armoury line is added first and the mine's three
			// lines go above it.
			Set(DREVENT.ARMOURY_UNLOCKED);
			Say(Key.EM_TO_SULPHER_MINE, Key.EM_STARE_SADLY_BACK, Key.EM_REWRITE_THEIR_DESTINY);
			game.buttonTitleSilentForestNew = true;
			break;
		case DREVENT.ARMOURY_UNLOCKED:
			Say(Key.EM_SUPPLIES_FOR_ARMOURY);
			game.buttonTitleBuilderNew = true;
			break;
		case DREVENT.SCOUT_PERK_EARNED:
			Say(Key.EM_SCOUT_SEE_FARTHER);
			break;
		case DREVENT.PRECISION_PERK_EARNED:
			Say(Key.EM_PRECISION);
			break;
		case DREVENT.EVEASION_PERK_EARNED:
			Say(Key.EM_EVASION);
			break;
		case DREVENT.STRENTH_PERK_EARNED:
			Say(Key.EM_STRENGTH);
			break;
		case DREVENT.STEALTHY_PERK_EARNED:
			Say(Key.EM_STEALTHY);
			break;
		// Each of these purchases, and the starship unlock, only marks the dusty path title as
		// new.
		case DREVENT.WATERSKIN_BOUGHT:
		case DREVENT.CASK_BOUGHT:
		case DREVENT.WATER_TANK_BOUGHT:
		case DREVENT.RUCKSACK_BOUGHT:
		case DREVENT.WAGON_BOUGHT:
		case DREVENT.CONVOY_BOUGHT:
		case DREVENT.LEATHER_ARMOUR_BOUGHT:
		case DREVENT.IRON_ARMOUR_BOUGHT:
		case DREVENT.STEEL_ARMOUR_BOUGHT:
		case DREVENT.MULTI_CANNON_BOUGHT:
		case DREVENT.STARSHIP_UNLOCKED:
			game.buttonTitleDustyPathNew = true;
			break;
		case DREVENT.FIRST_DEATH:
			Say(Key.EM_DIED_IN_DUSTYPATH, Key.EM_GESTURES_OF_UNHAPPINESS, Key.EM_RESURRECTED_BY_HER);
			break;
		case DREVENT.SECOND_DEATH:
			Say(Key.EM_FORSAKE_FEARS, Key.EM_LOOKS_TENSED, Key.EM_STROKES_THE_VEINS, Key.EM_WANT_TO_SEE_HER_BADLY);
			break;
		case DREVENT.STAR_SHIP_FOUND:
			// Both event arguments are this event, already done, so the twelve pieces only tell
			// the story; unloading them sets nothing new.
			Tell(e, e, Key.EM_EGO_STOPS, Key.EM_IS_THERE_A_WORLD, Key.EM_LOOKING_UPON_BORDER, Key.EM_GLORY_COMES, Key.EM_UNEXAMINED_LIFE, Key.EM_SORRY_FOR_SENDING,
				Key.EM_KNOW_FORTRESS, Key.EM_BRING_BACK_AN_ITEM, Key.EM_WHERE_HIDDEN, Key.EM_TEACHES_CANNON, Key.EM_WANTERSKIN, Key.EM_GLOW_IN_GLEE);
			game.buttonTitleMerchantNew = true;
			break;
		case DREVENT.DEAD_ALIEN_FOUND:
		case DREVENT.ALIEN_EGG_FOUND:
			// Shared by both finds. The current find's flag is already set, so the talk is queued
			// by whichever find comes second, and its eleventh and last piece sets
			// ALL_COVERSATION_FINISHED.
			if (IsEventDone(DREVENT.DEAD_ALIEN_FOUND) && IsEventDone(DREVENT.ALIEN_EGG_FOUND))
			{
				Tell(e, DREVENT.ALL_COVERSATION_FINISHED, Key.EM_REMOVES_CLOAK, Key.EM_SHE_IS, Key.EM_IMPOSSIBLE, Key.EM_NOOOO, Key.EM_THOSE_STRANGE_EGGS, Key.EM_THE_ALIEN_QUEEN,
					Key.EM_BECKON_A_MATE, Key.EM_SLITHERY_SCRAWL, Key.EM_PROMISE_LEADER, Key.EM_NOTHING_TO_LOSE, Key.EM_DENYING_HIZZES);
			}
			break;
		case DREVENT.ALL_COVERSATION_FINISHED:
			// Queued as the alien talk's last piece, so this runs when that piece is unloaded.
			SoundManagerScript.Instance.MakeFinalCannonSound();
			Say(Key.EM_MANY_BLOWS_FROM_CANNON, Key.EM_IT_CANT_BE_KILLED, Key.EM_DONE_VERY_BAD, Key.EM_NEVER_TOO_LATE);
			break;
		}
	}

	/// <summary>
	/// Each event goes through SetEventDone, so its own row in Follow runs at once, depth first,
	/// before the next event in the list.
	/// </summary>
	void Set(params DREVENT[] events)
	{
		foreach (DREVENT e in events)
		{
			SetEventDone(e);
		}
	}

	/// <summary>
	/// Each line is inserted at the top of the board, so after Say(a, b) line b sits above a; all
	/// lines are animated.
	/// </summary>
	void Say(params Key[] lines)
	{
		foreach (Key line in lines)
		{
			NotificationManager.Instance.AddNotification(GS(line), true);
		}
	}

	/// <summary>
	/// Queues the pieces in order behind any already waiting. Each piece carries now except the
	/// last, which carries last, and that event is set when NotificationManager unloads the piece.
	/// With no pieces nothing is queued.
	/// </summary>
	void Tell(DREVENT now, DREVENT last, params Key[] pieces)
	{
		for (int i = 0; i < pieces.Length; i++)
		{
			NotificationManager.Instance.AddSilentForestNotification(GS(pieces[i]), i == pieces.Length - 1 ? last : now);
		}
	}

	// Save and Load methods
	private void LoadData()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		FileInfo fileInfo = new FileInfo(dataPath);
		if (fileInfo == null || !fileInfo.Exists)
		{
			// No save: every flag starts false, in an array sized to the current DREVENT count.
			this.done = new bool[System.Enum.GetValues(typeof(DREVENT)).Length];
		}
		else
		{
			// The saved array is used as it is, so its length must cover every DREVENT index; the
			// keys and casts must match SaveData.
			SerializableDictionary<string, object> data = (SerializableDictionary<string, object>)EasySerializer.DeserializeObjectFromFile(dataPath);
			this.done = (bool[])data["done"];
			this.timeElapsedSinceLastPlague = (float)data["timeElapsedSinceLastPlague"];
			this.timeToNextVisitor = (float)data["timeToNextVisitor"];
		}
	}

	public void SaveData()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
		data["done"] = this.done;
		data["timeElapsedSinceLastPlague"] = this.timeElapsedSinceLastPlague;
		data["timeToNextVisitor"] = this.timeToNextVisitor;
		EasySerializer.SerializeObjectToFile(data, dataPath);
	}

	public void DeleteData()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		// Removes the file only; the flags and timers in memory stay as they are, and File.Delete
		// does not fail on a missing file.
		File.Delete(dataPath);
	}
}
