/*
 * Tracks how many of each worker kind, plus huts and traps, the settlement has, and turns those
 * counts into resource flow through SupplyManager. Start loads the counts from a file under
 * persistentDataPath, with the power-worker timer kept in PlayerPrefs. It then runs two coroutines
 * until the game ends: one fills free hut space with gatherers every 40 seconds, and one runs a
 * production tick every 4 or 6 seconds. Specialists are made from gatherers by IncreaseWorker and
 * turned back into gatherers by ReduceWorker. After each tick, idleNotification holds either an
 * idle-worker message, limited by a cooldown, or a random shortage warning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class WorkForceManager: BaseManager {
	
	public enum WORKER {
		GATHERER,
		HUNTER,
		TRAPPER,
		TANNER,
		CHARCUITER,
		IRON_MINER,
		COAL_MINER,
		STEEL_WORKER,
		SULPHER_MINER,
		ARMOURER,
		HUT,
		TRAP
	}

	/// <summary>
	/// File name only; each method joins it with Application.persistentDataPath.
	/// </summary>
	private string filePath = "workforce.dat";
	/// <summary>
	/// Seconds of faster production left; while it is above zero, ticks come every 4 seconds
	/// instead of 6.
	/// </summary>
	public float powerWorkerTimer = 0;

	
	//Singleton Class
	public static WorkForceManager Instance;
	
	//Regular variables
	public SerializableDictionary<WORKER, int> workforce;
	/// <summary>
	/// Rewritten on every production tick, and also set by IncreaseWorker.
	/// </summary>
	public string idleNotification = "";

	/// <summary>
	/// Cooldown between idle-worker messages; it starts at 3, so none can appear in the first 3
	/// seconds.
	/// </summary>
	private float timeToNextIdleNotification = 3f;

	private void Awake() {
		// A second instance logs an error but still replaces Instance.
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of GameManagerScript!");
		}
		Instance = this;
	}

	public bool IsPowerWorkers() {
		return powerWorkerTimer > 0;
	}

	public void BeginPowerWorkTimer() {
		// Starts 60 seconds of faster work, replacing any time still left.
		this.powerWorkerTimer = 60f;
	}

	// Use this for initialization
	void Start () {
		// Must run before either coroutine, because every accessor reads workforce.
		LoadData();
		StartCoroutine(CheckForVancanciesAndPlacePeople());
		StartCoroutine(GenerateResources());
	}

	/// <summary>
	/// Filled during one production tick and cleared at its end. Each kind is added at most once
	/// per tick, either through break or through the Contains checks.
	/// </summary>
	private List<WORKER> idleWorkers = new List<WORKER>();

	// Update is called once per frame
	void Update () {
		timeToNextIdleNotification = Mathf.Max(0, timeToNextIdleNotification - Time.deltaTime);
		powerWorkerTimer = Mathf.Max(0, powerWorkerTimer - Time.deltaTime);
	}

	public void AddGatherer(int count) {
		workforce[WORKER.GATHERER] += count;
	}

	public void KillGatherers(int count) {
		// Clamped so a count never drops below zero; DestroyTraps and KillHunters do the same.
		workforce[WORKER.GATHERER] = Mathf.Max(workforce[WORKER.GATHERER] - count, 0);
	}

	public void KillHunters(int count) {
		workforce[WORKER.HUNTER] = Mathf.Max(workforce[WORKER.HUNTER] - count, 0);
	}

	public void DestroyTraps(int count) {
		workforce[WORKER.TRAP] = Mathf.Max(workforce[WORKER.TRAP] - count, 0);
	}

	public int TotalHutCount() {
		return workforce[WORKER.HUT];
	}

	public int TotalTrapCount() {
		return workforce[WORKER.TRAP];
	}

	public void AddHut() {
		workforce[WORKER.HUT] += 1;
	}

	public void AddTrap() {
		workforce[WORKER.TRAP] += 1;
	}

	public void IncreaseWorker(WORKER worker) {

		// With no gatherers the call does nothing, because every specialist is taken from the
		// gatherer pool.
		if (workforce[WORKER.GATHERER] == 0) {
			return;
		}
		workforce[WORKER.GATHERER] --;
		workforce[worker] ++;

		ProduceNotificationForWorker(worker);
	}

	public void KillWorkers(float percentage) {
		// Iterates over a copy because the loop writes to workforce, which would invalidate an
		// enumerator over the dictionary itself.
		foreach(KeyValuePair<WorkForceManager.WORKER, int> kvp in new List<KeyValuePair<WorkForceManager.WORKER, int>>(workforce)) {
			if (kvp.Value > 0 && kvp.Key != WorkForceManager.WORKER.HUT && kvp.Key != WorkForceManager.WORKER.TRAP) {
				// Every non-empty kind loses at least one: 3 hunters at 0.1 gives (int)0.3 = 0,
				// raised to 1, leaving 2; 20 at 0.25 loses 5. Huts and traps are exempt.
				workforce[kvp.Key] -= Mathf.Max((int)(kvp.Value * percentage), 1);
			}
		}
	}

	public void ReduceWorker(WORKER worker) {

		// Does nothing at zero; for GATHERER the two writes cancel out.
		if (workforce[worker] == 0) {
			return;
		}
		workforce[WORKER.GATHERER] += 1;
		workforce[worker] -= 1;
	}

	private void LoadData() {
		string path = Application.persistentDataPath + "/" + filePath;
		FileInfo fileInfo = new FileInfo(path);
		if (fileInfo == null || !fileInfo.Exists) {
			// A new save gets every kind seeded with 0, so later indexer reads find each key.
			workforce = new SerializableDictionary<WORKER, int>();
			this.workforce[WORKER.GATHERER] = 0;
			this.workforce[WORKER.HUNTER] = 0;
			this.workforce[WORKER.TRAPPER] = 0;
			this.workforce[WORKER.TANNER] = 0;
			this.workforce[WORKER.CHARCUITER] = 0;
			this.workforce[WORKER.IRON_MINER] = 0;
			this.workforce[WORKER.COAL_MINER] = 0;
			this.workforce[WORKER.STEEL_WORKER] = 0;
			this.workforce[WORKER.SULPHER_MINER] = 0;
			this.workforce[WORKER.ARMOURER] = 0;
			this.workforce[WORKER.HUT] = 0;
			this.workforce[WORKER.TRAP] = 0;
		} else {
			this.workforce = (SerializableDictionary<WorkForceManager.WORKER, int>) EasySerializer.DeserializeObjectFromFile(path);
		}
		// Restored separately from the file, with 0 when no value is stored.
		powerWorkerTimer = PlayerPrefs.GetFloat("powerWorkerTimer", 0f);
	}

	public void SaveData() {
		string path = Application.persistentDataPath + "/" + filePath;
		EasySerializer.SerializeObjectToFile(this.workforce, path);
		PlayerPrefs.SetFloat("powerWorkerTimer", powerWorkerTimer);
	}

	/// <summary>
	/// Only the stored data is removed; the in-memory workforce is left unchanged.
	/// </summary>
	public void DeleteData() {
		string path = Application.persistentDataPath + "/" + filePath;
		File.Delete(path);
		PlayerPrefs.SetFloat("powerWorkerTimer", 0f);
	}

	/// <summary>
	/// Counts people only, so HUT and TRAP are left out.
	/// </summary>
	public int TotalWorkForce() {
		return (this.workforce[WorkForceManager.WORKER.GATHERER] + 
			this.workforce[WorkForceManager.WORKER.HUNTER] +
			this.workforce[WorkForceManager.WORKER.TRAPPER] +
			this.workforce[WorkForceManager.WORKER.TANNER] +
			this.workforce[WorkForceManager.WORKER.CHARCUITER] +
			this.workforce[WorkForceManager.WORKER.IRON_MINER] +
			this.workforce[WorkForceManager.WORKER.COAL_MINER] +
			this.workforce[WorkForceManager.WORKER.STEEL_WORKER] +
			this.workforce[WorkForceManager.WORKER.SULPHER_MINER] +
			this.workforce[WorkForceManager.WORKER.ARMOURER]);
	}

	IEnumerator CheckForVancanciesAndPlacePeople() {
		while(!GameManagerScript.Instance.isGameOver) {
			// The wait comes first, so the earliest arrival is 40 seconds after Start.
			yield return new WaitForSeconds(40);

			// Each hut holds 4 people. With 5 huts and 9 workers the vacancy is 11, which takes
			// the 6-person branch.
			int vacancy = 4 * TotalHutCount() - TotalWorkForce();
			if (vacancy >= 12) {
				AddGatherer(12);
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_CONVOY_LURCHES), false);
			} else if (vacancy >= 6) {
				AddGatherer(6);
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_GROUP_OF_PEOPLE), false);
			} else if (vacancy >= 3) {
				AddGatherer(3);
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_WETHERED_FAMILY), false);
			} else if (vacancy >= 1) {
				AddGatherer(1);
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_STRANGER_ARRIVES), false);
			}
		}
	}

	private void ProduceNotificationForWorker(WORKER worker) {
		if (worker == WORKER.HUNTER) {
			// Only the hunter message is built from numbers, 6 while power workers are active and
			// 10 otherwise; a gatherer leaves idleNotification unchanged.
			idleNotification = GS(LanguageManager.StringKey.SWM_HUNTER_BRINGS) + " " + (IsPowerWorkers() ? 6 : 10) + " " + GS(LanguageManager.StringKey.SWM_TICKS);
		} else if (worker == WORKER.TRAPPER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_TRAPPER_CONSUMES);
		} else if (worker == WORKER.TANNER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_TANNER_CONSUMES);
		} else if (worker == WORKER.CHARCUITER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_CUIT_CONSUMES);
		} else if (worker == WORKER.IRON_MINER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_IMINER_CONSUMES);
		} else if (worker == WORKER.COAL_MINER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_CMINER_CONSUMES);
		} else if (worker == WORKER.STEEL_WORKER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_SWORKER_CONSUMES);
		} else if (worker == WORKER.SULPHER_MINER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_SMINER_CONSUMES);
		} else if (worker == WORKER.ARMOURER) {
			idleNotification = GS(LanguageManager.StringKey.SWM_ARMOURER_CONSUMES);
		}
	}

	private string GenerateWarning() {
		List<string> warnings = new List<string>();
		// Each rule warns when producers number fewer than the stated multiple of consumers and
		// stock is below 20 ticks of consumption. For 2 tanners eating 5 fur each, the warning
		// fires when hunters are fewer than 10 and fur is under 200.
		if (this.workforce[WORKER.HUNTER] < 5 * this.workforce[WORKER.TANNER] && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.FUR] < 5 * this.workforce[WORKER.TANNER] * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_FUR_RUNOUT));
		}
		if (this.workforce[WORKER.GATHERER] < 5 * this.workforce[WORKER.CHARCUITER] && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.WOOD] < 5 * this.workforce[WORKER.CHARCUITER] * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_WOOD_RUNOUT));
		}
		if (this.workforce[WORKER.HUNTER] < 5 * this.workforce[WORKER.CHARCUITER] + this.workforce[WORKER.TRAPPER] && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.MEAT] < (5 * this.workforce[WORKER.CHARCUITER] + this.workforce[WORKER.TRAPPER]) * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_MEAT_RUNOUT));
		}
		if (this.workforce[WORKER.CHARCUITER] < (this.workforce[WORKER.IRON_MINER] + this.workforce[WORKER.COAL_MINER] + this.workforce[WORKER.SULPHER_MINER]) && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.CURED_MEAT] < (this.workforce[WORKER.IRON_MINER] + this.workforce[WORKER.COAL_MINER] + this.workforce[WORKER.SULPHER_MINER]) * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_CM_RUNOUT));
		}
		if (this.workforce[WORKER.IRON_MINER] < this.workforce[WORKER.STEEL_WORKER] && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.IRON] < this.workforce[WORKER.STEEL_WORKER] * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_IRON_RUNOUT));
		}
		if (this.workforce[WORKER.COAL_MINER] < this.workforce[WORKER.STEEL_WORKER] && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.COAL] < this.workforce[WORKER.STEEL_WORKER] * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_COAL_RUNOUT));
		}
		if (this.workforce[WORKER.STEEL_WORKER] < this.workforce[WORKER.ARMOURER] && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.STEEL] < this.workforce[WORKER.ARMOURER] * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_STEEL_RUNOUT));
		}
		if (this.workforce[WORKER.SULPHER_MINER] < this.workforce[WORKER.ARMOURER] && SupplyManager.Instance.supplies[SupplyManager.SUPPLY.SULPHER] < this.workforce[WORKER.ARMOURER] * 20) {
			warnings.Add(GS(LanguageManager.StringKey.SWM_SULPHER_RUNOUT));
		}

		if (warnings.Count > 0) {
			// Picks one warning at random; an empty string means no shortage.
			return warnings[UnityEngine.Random.Range(0, warnings.Count)];
		} else {
			return string.Empty;
		}
	}

	IEnumerator GenerateResources() {

		while(!GameManagerScript.Instance.isGameOver) {

			// The speed is chosen when each wait begins, so starting power work takes effect from
			// the next tick.
			yield return new WaitForSeconds(IsPowerWorkers() ? 4 : 6);
			SerializableDictionary<SupplyManager.SUPPLY, int> stocks = new SerializableDictionary<SupplyManager.SUPPLY, int>();
			// Gatherers give 1 wood each, plus a flat 2 once the STRAGER_WOKE_UP event is done;
			// hunters give 1 fur and 1 meat each.
			stocks[SupplyManager.SUPPLY.WOOD] = (EventManager.Instance.IsEventDone(EventManager.DREVENT.STRAGER_WOKE_UP) ? 2 : 0) + this.workforce[WorkForceManager.WORKER.GATHERER];
			stocks[SupplyManager.SUPPLY.FUR] = this.workforce[WorkForceManager.WORKER.HUNTER];
			stocks[SupplyManager.SUPPLY.MEAT] = this.workforce[WorkForceManager.WORKER.HUNTER];
			SupplyManager.Instance.AddToStock(stocks, false);

			// Stages run in chain order (bait, leather, cured meat, ore, steel, bullets), so goods
			// made earlier in a tick can be used by later stages in the same tick.
			int trappers = this.workforce[WorkForceManager.WORKER.TRAPPER];
			for(int i = 0; i < trappers; i ++) {
				SerializableDictionary<SupplyManager.SUPPLY, int> needed = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				needed[SupplyManager.SUPPLY.MEAT] = 1;
				SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				result[SupplyManager.SUPPLY.BAIT] = 1;
				bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
				// One exchange per worker; the first failure stops that kind for the tick and
				// marks it idle.
				if (!isScuccess) {
					idleWorkers.Add(WORKER.TRAPPER);
					break;
				}
			}

			int tanners = this.workforce[WorkForceManager.WORKER.TANNER];
			for(int i = 0; i < tanners; i ++) {
				SerializableDictionary<SupplyManager.SUPPLY, int> needed = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				needed[SupplyManager.SUPPLY.FUR] = 5;
				SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				result[SupplyManager.SUPPLY.LEATHER] = 1;
				bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
				if (!isScuccess) {
					idleWorkers.Add(WORKER.TANNER);
					break;
				}
			}

			int charcutiers = this.workforce[WorkForceManager.WORKER.CHARCUITER];
			for(int i = 0; i < charcutiers; i ++) {
				SerializableDictionary<SupplyManager.SUPPLY, int> needed = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				needed[SupplyManager.SUPPLY.MEAT] = 5;
				needed[SupplyManager.SUPPLY.WOOD] = 5;
				SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				result[SupplyManager.SUPPLY.CURED_MEAT] = 1;
				bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
				if (!isScuccess) {
					idleWorkers.Add(WORKER.CHARCUITER);
					break;
				}
			}

			int ironminer = this.workforce[WorkForceManager.WORKER.IRON_MINER];
			int coalminer = this.workforce[WorkForceManager.WORKER.COAL_MINER];
			int sulpherminor = this.workforce[WorkForceManager.WORKER.SULPHER_MINER];
			int maxMiner = Mathf.Max(ironminer, Mathf.Max(coalminer, sulpherminor));
			// Miners are interleaved by kind so that scarce cured meat is shared in turn. With 2
			// iron, 1 coal and 2 cured meat: the first pass feeds iron and coal, then the second
			// iron exchange fails and IRON_MINER is marked idle.
			for(int i = 0; i < maxMiner; i ++) {
				SerializableDictionary<SupplyManager.SUPPLY, int> needed = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				// The same needed dictionary is passed to all three exchanges in this pass; each
				// exchange that succeeds uses 1 cured meat.
				needed[SupplyManager.SUPPLY.CURED_MEAT] = 1;
				if (ironminer > 0) {
					SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
					result[SupplyManager.SUPPLY.IRON] = 1;
					bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
					// A miner kind that fails is tried again on later passes, with no break, so it
					// is listed as idle only once.
					if (!isScuccess) {
						if (!idleWorkers.Contains(WORKER.IRON_MINER)) {
							idleWorkers.Add(WORKER.IRON_MINER);
						}
					} else {
						ironminer--;
					}
				}
				if (coalminer > 0) {
					SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
					result[SupplyManager.SUPPLY.COAL] = 1;
					bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
					if (!isScuccess) {
						if (!idleWorkers.Contains(WORKER.COAL_MINER)) {
							idleWorkers.Add(WORKER.COAL_MINER);
						}
					} else {
						coalminer--;
					}
				}
				if (sulpherminor > 0) {
					SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
					result[SupplyManager.SUPPLY.SULPHER] = 1;
					bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
					if (!isScuccess) {
						if (!idleWorkers.Contains(WORKER.SULPHER_MINER)) {
							idleWorkers.Add(WORKER.SULPHER_MINER);
						}
					} else {
						sulpherminor--;
					}
				}
			}

			int steelworker = this.workforce[WorkForceManager.WORKER.STEEL_WORKER];
			for(int i = 0; i < steelworker; i ++) {
				SerializableDictionary<SupplyManager.SUPPLY, int> needed = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				needed[SupplyManager.SUPPLY.IRON] = 1;
				needed[SupplyManager.SUPPLY.COAL] = 1;
				SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				result[SupplyManager.SUPPLY.STEEL] = 1;
				bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
				if (!isScuccess) {
					idleWorkers.Add(WORKER.STEEL_WORKER);
					break;
				}
			}

			int armourer = this.workforce[WorkForceManager.WORKER.ARMOURER];
			for(int i = 0; i < armourer; i ++) {
				SerializableDictionary<SupplyManager.SUPPLY, int> needed = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				needed[SupplyManager.SUPPLY.STEEL] = 1;
				needed[SupplyManager.SUPPLY.SULPHER] = 1;
				SerializableDictionary<SupplyManager.SUPPLY, int> result = new SerializableDictionary<SupplyManager.SUPPLY, int>();
				result[SupplyManager.SUPPLY.BULLET] = 1;
				bool isScuccess = SupplyManager.Instance.ExchangeStock(needed, result, false);
				if (!isScuccess) {
					idleWorkers.Add(WORKER.ARMOURER);
					break;
				}
			}

			// Cleared first, so a message lasts only one tick unless it is set again.
			idleNotification = "";
			// A 5-second cooldown with ticks of 4 to 6 seconds lets idle messages appear on at
			// most about every other tick; on the other ticks a warning is shown if any applies.
			if (timeToNextIdleNotification <= 0 && idleWorkers.Count > 0) {
				timeToNextIdleNotification = 5;
				// Each idle kind appears once in the list, so every one has an equal chance.
				WORKER idleWorker = idleWorkers[UnityEngine.Random.Range(0, idleWorkers.Count)];
				if (idleWorker == WORKER.TRAPPER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_TRAPPER_IDLE);
				} else if (idleWorker == WORKER.TANNER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_TANNER_IDLE);
				} else if (idleWorker == WORKER.CHARCUITER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_CUIT_IDLE);
				} else if (idleWorker == WORKER.IRON_MINER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_IMINER_IDLE);
				} else if (idleWorker == WORKER.COAL_MINER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_CMINER_IDLE);
				} else if (idleWorker == WORKER.STEEL_WORKER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_SWORKER_IDLE);
				} else if (idleWorker == WORKER.SULPHER_MINER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_SMINER_IDLE);
				} else if (idleWorker == WORKER.ARMOURER) {
					idleNotification = GS(LanguageManager.StringKey.SWM_ARMOURER_IDLE);
				}
			} else {
				idleNotification = GenerateWarning();
			}

			// Idle status is rebuilt from scratch on each tick.
			idleWorkers.Clear ();
		}
	}

}
