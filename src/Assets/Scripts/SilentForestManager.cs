/*
 * Times two shared resources, the cart and the traps. Each counts up to its full time, can be
 * taken only when full, and restarts at zero when taken. The ready percentages report how far each
 * has come, and the cart timer's length and the wood total are saved with both elapsed times.
 */
using UnityEngine;
using System.IO;

public class SilentForestManager : BaseManager
{
	public static SilentForestManager Instance;

	// Cart and traps, each busy for its full time after a trip
	private float timeElapsedCart;
	public float fullTimeCart = 15f; // Set by the view after each trip
	private float timeElapsedTraps;
	private float fullTimeTraps = 30f;

	// All wood ever gathered
	public int totalWoodCountAccumulated;

	// Data saved
	private string filePath = "silentforest.dat";

	private void Awake ()
	{
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of SilentForestManager!");
		}
		Instance = this;
	}

	void Start ()
	{
		LoadData();
	}

	private void Update ()
	{
		// Clamped at the full time, so a ready timer stays ready however long it waits.
		timeElapsedCart = Mathf.Min(timeElapsedCart + Time.deltaTime, fullTimeCart);
		timeElapsedTraps = Mathf.Min(timeElapsedTraps + Time.deltaTime, fullTimeTraps);
	}

	public bool TakeCart()
	{
		// Taking fails while the timer is short of full; a successful take starts the wait again
		// from zero.
		if (timeElapsedCart < fullTimeCart)
		{
			return false;
		}
		timeElapsedCart = 0;
		return true;
	}

	public bool TakeTraps()
	{
		if (timeElapsedTraps < fullTimeTraps)
		{
			return false;
		}
		timeElapsedTraps = 0;
		return true;
	}

	public float CartReadyPercentage()
	{
		// Scaled so that a full timer reads 0.97, not 1. With a 15 s cart and 10 s gone: 10 / 15 *
		// 0.97 ≈ 0.65.
		return timeElapsedCart / fullTimeCart * 0.97f;
	}

	public float TrapReadyPercentage()
	{
		return timeElapsedTraps / fullTimeTraps * 0.97f;
	}

	// Save and Load methods
	private void LoadData ()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		FileInfo fileInfo = new FileInfo(dataPath);
		if (!fileInfo.Exists)
		{
			// A new game: cart and traps are ready at once
			this.timeElapsedCart = this.fullTimeCart;
			this.timeElapsedTraps = this.fullTimeTraps;
			this.totalWoodCountAccumulated = 0;
		} else
		{
			SerializableDictionary<string, object> data = (SerializableDictionary<string, object>)EasySerializer.DeserializeObjectFromFile(dataPath);
			this.timeElapsedCart = (float)data["timeElapsedCart"];
			this.fullTimeCart = (float)data["fullTimeCart"];
			// fullTimeTraps is not saved, so it keeps its initial 30 s after loading.
			this.timeElapsedTraps = (float)data["timeElapsedTraps"];
			this.totalWoodCountAccumulated = (int)data["totalWoodCountAccumulated"];
		}
	}

	public void SaveData ()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
		data["timeElapsedCart"] = this.timeElapsedCart;
		data["fullTimeCart"] = this.fullTimeCart;
		data["timeElapsedTraps"] = this.timeElapsedTraps;
		data["totalWoodCountAccumulated"] = this.totalWoodCountAccumulated;
		EasySerializer.SerializeObjectToFile(data, dataPath);
	}

	public void DeleteData ()
	{
		string dataPath = Application.persistentDataPath + "/" + this.filePath;
		File.Delete(dataPath);
	}
}
