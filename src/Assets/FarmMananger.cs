/*
 * Keeps the state of twenty farm plots, each a string-keyed dictionary holding the plot type,
 * animal counts, stored eggs and milk, and corn growth. The state is read from a file under
 * Unity's persistent data path in Start, or built fresh as all-tree plots when no file exists.
 * Three coroutines then add produce on fixed timers until the game ends. Every frame, Update turns
 * accumulated wood into a number of cleared plots. A plot tap either collects produce or opens an
 * alert, and AlertTapped applies the chosen button to the plot remembered by the most recent
 * PlotTapped call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Singleton manager; the plot dictionaries are shared by the coroutines, Update and the tap
/// handlers, and all of them index them by the same string keys.
/// </summary>
public class FarmMananger : BaseManager {
	/// <summary>
	/// Plot dictionaries store these values boxed under "type", and Update compares them by their
	/// underlying integer values.
	/// </summary>
	public enum FARMPLOT_TYPE {EMPTY_PLOT, PAULTRY_PLOT, CATTLE_PLOT, TREE_PLOT, CORN_PLOT, UNKNOWN};

	public Transform hFencePrefab, vFencePrefab;
	public Transform treePrefab, bullPrefab, cowPrefab, chickenPrefab, roosterPrefab;
	public Transform cornPrefab;

	/// <summary>
	/// Joined to Application.persistentDataPath in LoadData to form absolutePath.
	/// </summary>
	private string filePath = "farm.dat";
	/// <summary>
	/// Set only in LoadData, so SaveData and DeleteData depend on Start having run first.
	/// </summary>
	private string absolutePath;
	/// <summary>
	/// Index of the last tapped plot; AlertTapped applies button actions to this plot.
	/// </summary>
	private int currentlySelectedPlot;
	/// <summary>
	/// Set when the partly full poultry alert is built and cleared to zero once its fill button is
	/// applied.
	/// </summary>
	private int currentHensToBeAdded;
	/// <summary>
	/// Set when the cattle alert is built and cleared to zero once its fill button is applied.
	/// </summary>
	private int currentCowsToBeAdded;

	/// <summary>
	/// Recomputed every frame from accumulated wood; it is not capped, so it can exceed the twenty
	/// plots.
	/// </summary>
	public int currentlyClearedAreaCount = 0;

	// Plots are (farm[0][0],farm[0][1],farm[0][2]...farm[0][9],farm[1][0],farm[1][1]..) etc.
	// 9 | 10 | 5  | 13
	// 6 | 14 | 8  | 12
	// 16| 17 | 18 | 19
	// 15| 11 | 7  | 3
	// 2 | 1  | 0  | 4
	public SerializableDictionary<string, object>[] mapDictionary;

	/// <summary>
	/// Assigned in Awake; other code reaches the farm through this reference.
	/// </summary>
	public static FarmMananger Instance;
	
	private void Awake() 
	{
		// A second instance only logs an error and still replaces Instance, so the last one to
		// wake wins.
		if (Instance != null) {
			Debug.LogError("Multiple instances of GameManagerScript!");
		}
		Instance = this;
	}

	private void Start() 
	{
		// Must come before the coroutines start, because they and Update index mapDictionary
		// without null checks.
		LoadData();
		StartCoroutine(LayEggs());
		StartCoroutine(MilkCows());
		StartCoroutine(GrowCorns());
	}

	/// <summary>
	/// True as soon as any plot has the poultry type, even if it holds no birds.
	/// </summary>
	public bool IsChickenAvailable() {
		for (int i = 0; i < mapDictionary.Length; i++) {
			SerializableDictionary<string, object> dict = mapDictionary[i];
			FARMPLOT_TYPE plot = (FARMPLOT_TYPE) dict["type"];
			if (plot == FARMPLOT_TYPE.PAULTRY_PLOT) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True as soon as any plot has the cattle type, whatever its cow count.
	/// </summary>
	public bool IsCowAvailable() {
		for (int i = 0; i < mapDictionary.Length; i++) {
			SerializableDictionary<string, object> dict = mapDictionary[i];
			FARMPLOT_TYPE plot = (FARMPLOT_TYPE) dict["type"];
			if (plot == FARMPLOT_TYPE.CATTLE_PLOT) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Every 17 seconds, each poultry plot that has a rooster gains one egg per hen, capped at 100.
	/// For example, 40 eggs with 11 hens become 51, and 95 eggs become 100. The game-over flag is
	/// checked only before each wait, so one more pass can run after the game ends.
	/// </summary>
	private IEnumerator LayEggs() {
		while (!GameManagerScript.Instance.isGameOver) {
			yield return new WaitForSeconds(17f);

			// Iterate through farm
			for (int i = 0; i < mapDictionary.Length; i++) {
				SerializableDictionary<string, object> dict = mapDictionary[i];
				FARMPLOT_TYPE plot = (FARMPLOT_TYPE) dict["type"];
				if (plot == FARMPLOT_TYPE.PAULTRY_PLOT) {
					// Hens without a rooster produce nothing.
					if ((int) dict["roosterCount"] > 0) {
						dict["eggCount"] = Mathf.Min(100, (int) dict["eggCount"] + (int) dict["chickenCount"]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Every 25 seconds, each cattle plot gains three milk per cow, capped at 100; six cows add 18.
	/// </summary>
	private IEnumerator MilkCows() {
		while (!GameManagerScript.Instance.isGameOver) {
			yield return new WaitForSeconds(25f);

			// Iterate through farm
			for (int i = 0; i < mapDictionary.Length; i++) {
				SerializableDictionary<string, object> dict = mapDictionary[i];
				FARMPLOT_TYPE plot = (FARMPLOT_TYPE) dict["type"];
				if (plot == FARMPLOT_TYPE.CATTLE_PLOT) {
					dict["milkCount"] = Mathf.Min(100, (int) dict["milkCount"] + (int) dict["cowCount"] * 3);
				}
			}
		}
	}

	/// <summary>
	/// Every 12 seconds, corn grows by 0.1 up to 1. Because Mathf.Min returns exactly 1f once the
	/// sum passes 1, the exact equality check in PlotTapped eventually succeeds.
	/// </summary>
	private IEnumerator GrowCorns() {
		while (!GameManagerScript.Instance.isGameOver) {
			yield return new WaitForSeconds(12f);

			// Iterate through farm
			for (int i = 0; i < mapDictionary.Length; i++) {
				SerializableDictionary<string, object> dict = mapDictionary[i];
				FARMPLOT_TYPE plot = (FARMPLOT_TYPE) dict["type"];
				if (plot == FARMPLOT_TYPE.CORN_PLOT) {
					dict["cornPercentage"] = Mathf.Min(1f, (float) dict["cornPercentage"] + .1f);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the unlock order each frame, then clears the plots that the wood total has paid
	/// for.
	/// </summary>
	private void Update() {
		// Defaulting all
		List<int> potentialTreePlots = new List<int>();
		// The order reads the plot grid in the field comment row by row from the top, so plot 9 is
		// cleared first and plot 4 last.
		potentialTreePlots.Add(9);
		potentialTreePlots.Add(10);
		potentialTreePlots.Add(5);
		potentialTreePlots.Add(13);
		potentialTreePlots.Add(6);
		potentialTreePlots.Add(14);
		potentialTreePlots.Add(8);
		potentialTreePlots.Add(12);
		potentialTreePlots.Add(16);
		potentialTreePlots.Add(17);
		potentialTreePlots.Add(18);
		potentialTreePlots.Add(19);
		potentialTreePlots.Add(15);
		potentialTreePlots.Add(11);
		potentialTreePlots.Add(7);
		potentialTreePlots.Add(3);
		potentialTreePlots.Add(2);
		potentialTreePlots.Add(1);
		potentialTreePlots.Add(0);
		potentialTreePlots.Add(4);

		// Calculate currently how many plots the player can clear
		int count = 0;
		// Each new plot costs more wood than the last. Cumulative thresholds are 200, 600, 1400
		// and 2800 wood for one to four plots. With exactly 200 wood, rest reaches 0, count
		// becomes 1, and the loop ends.
		int incrementBy = 200;
		int defaultIncrement = 200;
		int rest = SilentForestManager.Instance.totalWoodCountAccumulated;
		while (rest > 0) {
			rest -= incrementBy;
			if (rest >= 0) {
				count++;
				incrementBy = incrementBy + count * defaultIncrement;
			} else {
				break;
			}
		}
		currentlyClearedAreaCount = count;

		// Capped at 20 because only twenty plots exist in the order list.
		for (int i = 0; i < Mathf.Min(20, count); i++) {
			SerializableDictionary<string, object> farmPlot = mapDictionary[potentialTreePlots[i]];
			// Only tree or unknown plots are converted, so occupied plots keep their contents.
			// Each plot notifies once, because it is empty on the next frame.
			if ((int) farmPlot["type"] == (int) FARMPLOT_TYPE.TREE_PLOT || (int) farmPlot["type"] == (int) FARMPLOT_TYPE.UNKNOWN) {
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.FM_PLOT_IS_READY), true);
				farmPlot["type"] = FARMPLOT_TYPE.EMPTY_PLOT;
			}
		}
	}

	/// <summary>
	/// Builds the path, then either loads the saved array or creates twenty tree plots with zeroed
	/// counts.
	/// </summary>
	private void LoadData() {
		absolutePath = Application.persistentDataPath + "/" + filePath;
		FileInfo destFileInfo = new FileInfo(absolutePath);
		if (destFileInfo == null || !destFileInfo.Exists) {
			mapDictionary = new SerializableDictionary<string, object>[20];
			for (int j = 0; j < 20; j++) {
				SerializableDictionary<string, object> dict = new SerializableDictionary<string, object>();
				dict["type"] = FARMPLOT_TYPE.TREE_PLOT;
				dict["chickenCount"] = 0;
				dict["roosterCount"] = 0;
				dict["cowCount"] = 0;
				dict["eggCount"] = 0;
				dict["milkCount"] = 0;
				// The readers cast this value to float and the other counts to int, so new plots
				// must store the same boxed types.
				dict["cornPercentage"] = .1f;

				mapDictionary[j] = dict;
			}
		} else {
			// The array length comes from the file, while Update indexes entries up to 19.
			mapDictionary = (SerializableDictionary<string, object>[]) EasySerializer.DeserializeObjectFromFile(absolutePath);
		}
	}

	/// <summary>
	/// Writes the whole plot array to the path chosen in LoadData.
	/// </summary>
	public void SaveData() {
		EasySerializer.SerializeObjectToFile(mapDictionary, absolutePath);
	}

	/// <summary>
	/// Only removes the file and leaves mapDictionary in memory; the next LoadData then builds a
	/// fresh farm.
	/// </summary>
	public void DeleteData() {
		File.Delete(absolutePath);
	}

	/// <summary>
	/// Reads every field of the tapped plot, then collects produce or shows the alert that fits the
	/// plot's type and fill level.
	/// </summary>
	public void PlotTapped(int plotNumber) {
		SerializableDictionary<string, object> dict = mapDictionary[plotNumber];
		FARMPLOT_TYPE farmType = (FARMPLOT_TYPE) dict["type"];
		int chickenCount = (int) dict["chickenCount"];
		int roosterCount = (int) dict["roosterCount"];
		int cowCount = (int) dict["cowCount"];
		int eggCount = (int) dict["eggCount"];
		int milkCount = (int) dict["milkCount"];
		float cornPercentage = (float) dict["cornPercentage"];

		// Stored milk is collected first; the add-cow alert appears only when no milk is waiting
		// and fewer than six cows are present.
		if (farmType == FARMPLOT_TYPE.CATTLE_PLOT) {
			if (milkCount > 0) {
				SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() {
					{SupplyManager.SUPPLY.MILK, milkCount}
				}, true);
				dict["milkCount"] = 0;
			} else if (cowCount < 6) {
				ShowCattlePatchAlert(6 - cowCount);
			} else {
				ShowFullPatchAlert();
			}
		} else if (farmType == FARMPLOT_TYPE.CORN_PLOT) {
			// Exact comparison relies on GrowCorns capping at exactly 1f.
			if (cornPercentage == 1f) {
				SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() {
					{SupplyManager.SUPPLY.CORN, 500}
				}, true);
				// Harvesting gives 500 corn and empties the plot; cornPercentage keeps its value
				// until replanting resets it to 0.1.
				dict["type"] = FARMPLOT_TYPE.EMPTY_PLOT;
			} else {
				NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.FM_CROPS_ARE_NOT_READY), false);
			}
		} else if (farmType == FARMPLOT_TYPE.EMPTY_PLOT) {
			ShowEmptyPatchAlert();
		} else if (farmType == FARMPLOT_TYPE.PAULTRY_PLOT) {
			if (eggCount > 0) {
				SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY, int>() {
					{SupplyManager.SUPPLY.EGG, eggCount}
				}, true);
				dict["eggCount"] = 0;
			} else if (chickenCount + roosterCount < 12) {
				if (roosterCount == 0) {
					ShowPaultryWithNoRoosterAlert();
				} else {
					ShowNotFullPaultryAlert(12 - chickenCount - roosterCount);
				}
			} else {
				ShowFullPatchAlert();
			}
		} else if (farmType == FARMPLOT_TYPE.TREE_PLOT) {
			NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.FM_TREES_EVERYWHERE), true);
		} else if (farmType == FARMPLOT_TYPE.UNKNOWN) {
			// do nothing
		}

		// Recorded after the tap is handled, so the alert buttons act on this plot.
		currentlySelectedPlot = plotNumber;
	}

	/// <summary>
	/// Acts only on buttonTag, and the tags must match those given to the alert buttons below.
	/// </summary>
	public void AlertTapped(int tag, int buttonTag) {
		SerializableDictionary<string, object> dict = mapDictionary[currentlySelectedPlot];
		int chickenCount = (int) dict["chickenCount"];
		int roosterCount = (int) dict["roosterCount"];
		int cowCount = (int) dict["cowCount"];
		int eggCount = (int) dict["eggCount"];
		int milkCount = (int) dict["milkCount"];
		float cornPercentage = (float) dict["cornPercentage"];

		// Paultry
		if (buttonTag == 0) {
			// Add one rooster
			dict["roosterCount"] = 1;
			// The rooster count is set to 1 rather than incremented.
			dict["type"] = FARMPLOT_TYPE.PAULTRY_PLOT;
		} else if (buttonTag == 1) {
			// Add one cow
			dict["cowCount"] = cowCount + 1;
			// Also turns an empty plot into a cattle plot when the cow button comes from the
			// empty-plot alert.
			dict["type"] = FARMPLOT_TYPE.CATTLE_PLOT;
		} else if (buttonTag == 2) {
			// Add one com
			dict["cornPercentage"] = .1f;
			// Replanting restarts growth at 0.1.
			dict["type"] = FARMPLOT_TYPE.CORN_PLOT;

			// Tutorial
			EventManager.Instance.SetEventDone(EventManager.DREVENT.FIRST_CORN_PLANTED);
		} else if (buttonTag == 3) {
			// Cancel... do nothing
		} else if (buttonTag == 4) {
			// Kill all
			int meatCount = chickenCount * 250 + roosterCount * 300 + cowCount * 500;
			// Meat was computed from the counts before they are reset. For example, five hens and
			// one rooster give 5×250 + 300 = 1550.
			dict["chickenCount"] = 0;
			dict["roosterCount"] = 0;
			dict["cowCount"] = 0;
			dict["eggCount"] = 0;
			dict["milkCount"] = 0;
			dict["cornPercentage"] = .1f;
			SupplyManager.Instance.AddToStock(new Dictionary<SupplyManager.SUPPLY,int>(){
				{SupplyManager.SUPPLY.MEAT, meatCount}
			}, true);
			// Slaughtering returns the plot to empty whatever its previous type.
			dict["type"] = FARMPLOT_TYPE.EMPTY_PLOT;
		} else if (buttonTag == 5) {
			// Add one hen
			dict["chickenCount"] = chickenCount + 1;
			dict["type"] = FARMPLOT_TYPE.PAULTRY_PLOT;
		} else if (buttonTag == 6) {
			// Complete the chicken count
			dict["chickenCount"] = chickenCount + currentHensToBeAdded;
			// Uses the count prepared by ShowNotFullPaultryAlert.
			dict["type"] = FARMPLOT_TYPE.PAULTRY_PLOT;
			// Reset so a later fill cannot reuse the old count.
			currentHensToBeAdded = 0;
		} else if (buttonTag == 7) {
			// Complete the cow count
			dict["cowCount"] = cowCount + currentCowsToBeAdded;
			// Uses the count prepared by ShowCattlePatchAlert.
			dict["type"] = FARMPLOT_TYPE.CATTLE_PLOT;
			currentCowsToBeAdded = 0;
		}
	}

	/// <summary>
	/// Offers rooster, cow and corn options, with tags 0, 1 and 2 and their supply costs, plus
	/// cancel with tag 3.
	/// </summary>
	public void ShowEmptyPatchAlert() {
		List<AlertButton> alertButtons = new List<AlertButton>();

		AlertButton roosterButton = new AlertButton();
		Dictionary<SupplyManager.SUPPLY, int> removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.ROOSTER, 1}
		};
		roosterButton.title = GS(LanguageManager.StringKey.FM_ADD_A_ROOSTER);
		roosterButton.buttonTag = 0;
		roosterButton.removeSupply = removableSupply;
		roosterButton.isDismisal = false;
		alertButtons.Add(roosterButton);

		AlertButton cowButton = new AlertButton();
		removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.COW, 1}
		};
		cowButton.title = GS(LanguageManager.StringKey.FM_ADD_A_COW);
		cowButton.buttonTag = 1;
		cowButton.removeSupply = removableSupply;
		cowButton.isDismisal = false;
		alertButtons.Add(cowButton);

		AlertButton cornButton = new AlertButton();
		removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.CORN, 100}
		};
		cornButton.title = GS(LanguageManager.StringKey.FM_CULTIVATE_CORN);
		cornButton.buttonTag = 2;
		cornButton.removeSupply = removableSupply;
		cornButton.isDismisal = false;
		alertButtons.Add(cornButton);

		// Tag 3 reaches the do-nothing branch of AlertTapped.
		AlertButton cancelButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_CANCEL_BUTTON),
			true,
			3
			);
		alertButtons.Add(cancelButton);

		Alert plotAlert = new Alert(
			AlertManager.ALERT_TYPE.EVENT_ALERT_TRANSACTION,
			GS(LanguageManager.StringKey.FM_USE_THIS_PLOT),
			GS(LanguageManager.StringKey.FM_PROVIDE_YOUR_VILLAGERS),
			3000,
			alertButtons
			);

		AlertManager.Instance.ShowAlert(plotAlert);
	}

	/// <summary>
	/// Shown for a poultry plot with fewer than 12 birds and no rooster. Adding the rooster uses
	/// tag 0, the same as starting poultry on an empty plot.
	/// </summary>
	private void ShowPaultryWithNoRoosterAlert() {
		List<AlertButton> alertButtons = new List<AlertButton>();

		AlertButton roosterButton = new AlertButton();
		Dictionary<SupplyManager.SUPPLY, int> removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.ROOSTER, 1}
		};
		roosterButton.title = GS(LanguageManager.StringKey.FM_ADD_A_ROOSTER);
		roosterButton.buttonTag = 0;
		roosterButton.removeSupply = removableSupply;
		roosterButton.isDismisal = false;
		alertButtons.Add(roosterButton);

		AlertButton killallButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_KILL_ALL_FOR_MEAT),
			true,
			4
			);
		alertButtons.Add(killallButton);

		AlertButton cancelButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_CANCEL_BUTTON),
			true,
			3
			);
		alertButtons.Add(cancelButton);

		Alert paultryAlert = new Alert(
			AlertManager.ALERT_TYPE.EVENT_ALERT_TRANSACTION,
			GS(LanguageManager.StringKey.FM_USE_THIS_PLOT),
			GS(LanguageManager.StringKey.FM_PROVIDE_YOUR_VILLAGERS),
			3000,
			alertButtons
			);

		AlertManager.Instance.ShowAlert(paultryAlert);
	}

	/// <summary>
	/// emptySlot is 12 minus the birds already present; it bounds the bulk hen fill.
	/// </summary>
	private void ShowNotFullPaultryAlert(int emptySlot) {
		List<AlertButton> alertButtons = new List<AlertButton>();

		AlertButton addHenButton = new AlertButton();
		Dictionary<SupplyManager.SUPPLY, int> removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.HEN, 1}
		};
		addHenButton.title = GS(LanguageManager.StringKey.FM_ADD_A_HEN);
		addHenButton.buttonTag = 5;
		addHenButton.removeSupply = removableSupply;
		addHenButton.isDismisal = false;
		alertButtons.Add(addHenButton);

		AlertButton fillHensButton = new AlertButton();
		// Fills up to the free slots but never fewer than one hen. For example, 6 free slots with
		// 10 hens in stock gives 6, with 3 in stock gives 3, and with 0 in stock gives 1.
		currentHensToBeAdded = Mathf.Min(emptySlot, Mathf.Max(1, SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.HEN)));
		removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.HEN, currentHensToBeAdded}
		};
		fillHensButton.title = GS(LanguageManager.StringKey.FM_FILL_HENS);
		fillHensButton.buttonTag = 6;
		fillHensButton.removeSupply = removableSupply;
		fillHensButton.isDismisal = false;
		alertButtons.Add(fillHensButton);

		AlertButton killallButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_KILL_ALL_FOR_MEAT),
			true,
			4
			);
		alertButtons.Add(killallButton);

		AlertButton cancelButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_CANCEL_BUTTON),
			true,
			3
			);
		alertButtons.Add(cancelButton);

		Alert paultryAlert = new Alert(
			AlertManager.ALERT_TYPE.EVENT_ALERT_TRANSACTION,
			GS(LanguageManager.StringKey.FM_USE_THIS_PLOT),
			GS(LanguageManager.StringKey.FM_PROVIDE_YOUR_VILLAGERS),
			3000,
			alertButtons
			);

		AlertManager.Instance.ShowAlert(paultryAlert);
	}

	/// <summary>
	/// emptySlot is 6 minus the current cows. The add-cow button reuses tag 1, which increments the
	/// cow count.
	/// </summary>
	private void ShowCattlePatchAlert(int emptySlot) {
		List<AlertButton> alertButtons = new List<AlertButton>();

		AlertButton cowButton = new AlertButton();
		Dictionary<SupplyManager.SUPPLY, int> removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.COW, 1}
		};
		cowButton.title = GS(LanguageManager.StringKey.FM_ADD_A_COW);
		cowButton.buttonTag = 1;
		cowButton.removeSupply = removableSupply;
		cowButton.isDismisal = false;
		alertButtons.Add(cowButton);

		AlertButton fillCowsButton = new AlertButton();
		// Same rule as for hens; for example, 4 free slots with 2 cows in stock gives 2.
		currentCowsToBeAdded = Mathf.Min(emptySlot, Mathf.Max(1, SupplyManager.Instance.GetSupplyCount(SupplyManager.SUPPLY.COW)));
		removableSupply = new Dictionary<SupplyManager.SUPPLY, int>(){
			{SupplyManager.SUPPLY.COW, currentCowsToBeAdded}
		};
		fillCowsButton.title = GS(LanguageManager.StringKey.FM_FILL_COWS);
		fillCowsButton.buttonTag = 7;
		fillCowsButton.removeSupply = removableSupply;
		fillCowsButton.isDismisal = false;
		alertButtons.Add(fillCowsButton);

		AlertButton killallButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_KILL_ALL_FOR_MEAT),
			true,
			4
		);
		alertButtons.Add(killallButton);

		AlertButton cancelButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_CANCEL_BUTTON),
			true,
			3
		);
		alertButtons.Add(cancelButton);

		Alert plotAlert = new Alert(
			AlertManager.ALERT_TYPE.EVENT_ALERT_TRANSACTION,
			GS(LanguageManager.StringKey.FM_USE_THIS_PLOT),
			GS(LanguageManager.StringKey.FM_PROVIDE_YOUR_VILLAGERS),
			3000,
			alertButtons
		);

		AlertManager.Instance.ShowAlert(plotAlert);
	}

	/// <summary>
	/// Shown when a plot is at capacity, so it offers only slaughter with tag 4 or cancel with tag
	/// 3.
	/// </summary>
	private void ShowFullPatchAlert() {
		List<AlertButton> alertButtons = new List<AlertButton>();

		AlertButton killallButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_KILL_ALL_FOR_MEAT),
			true,
			4
			);
		alertButtons.Add(killallButton);
		
		AlertButton cancelButton = new AlertButton(
			GS(LanguageManager.StringKey.FM_CANCEL_BUTTON),
			true,
			3
			);
		alertButtons.Add(cancelButton);
		
		Alert plotAlert = new Alert(
			AlertManager.ALERT_TYPE.EVENT_ALERT_TRANSACTION,
			GS(LanguageManager.StringKey.FM_USE_THIS_PLOT),
			GS(LanguageManager.StringKey.FM_PROVIDE_YOUR_VILLAGERS),
			3000,
			alertButtons
			);
		
		AlertManager.Instance.ShowAlert(plotAlert);
	}
}
