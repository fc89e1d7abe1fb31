using UnityEngine;
using System.IO;

/// <summary>
/// Holds the ship's hull and thrusters, saved to starship.dat, and the lift-off countdown.
/// </summary>
public class StarShipManager : BaseManager
{
	public static StarShipManager Instance;

	// Raised with alien alloy in the star ship view, read by the ship in space
	public int hullHP;
	public int thrusterCount;

	// Adjustable constants
	private int baseHullHP = 5;
	private int baseThrusterCount = 2;
	private float fullTimeLiftOff = 10f; // In seconds, the countdown before the ship can lift off

	private float timeElapsedLiftOff = 0f;

	// Data saved
	private string filePath = "starship.dat";

	private void Awake ()
	{
		if (Instance != null)
		{
			// A second instance is logged but still replaces Instance.
			Debug.LogError("Multiple instances of StarShipManager!");
		}
		Instance = this;
	}

	void Start()
	{
		LoadData();
	}

	private void Update ()
	{
		// The clamp makes the elapsed time land exactly on fullTimeLiftOff, which is what LiftOff
		// compares with ==.
		timeElapsedLiftOff = Mathf.Min(timeElapsedLiftOff + Time.deltaTime, fullTimeLiftOff);
	}

	// Each opening of the star ship view starts the countdown again; what the alloy bought stays.
	public void Reset()
	{
		timeElapsedLiftOff = 0f;
	}

	public bool LiftOff()
	{
		return timeElapsedLiftOff == fullTimeLiftOff;
	}

	public float LiftOffReadyPercentage()
	{
		// The bar tops out at 0.97, so 5 of 10 seconds reads 0.485.
		return timeElapsedLiftOff / fullTimeLiftOff * 0.97f;
	}

	// Save and Load methods
	private void LoadData()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		if (!File.Exists(dataPath))
		{
			// With no save file, the base values of 5 hull and 2 thrusters apply.
			hullHP = baseHullHP;
			thrusterCount = baseThrusterCount;
		}
		else
		{
			SerializableDictionary<string, object> data = (SerializableDictionary<string, object>)EasySerializer.DeserializeObjectFromFile(dataPath);
			// The keys and the boxed int type must match what SaveData writes.
			hullHP = (int)data["hullHP"];
			thrusterCount = (int)data["thrusterCount"];
		}
	}

	public void SaveData()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
		data["hullHP"] = hullHP;
		data["thrusterCount"] = thrusterCount;
		EasySerializer.SerializeObjectToFile(data, dataPath);
	}

	public void DeleteData()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		// Deleting a missing file does not throw, and the next load falls back to the base values.
		File.Delete(dataPath);
	}
}
