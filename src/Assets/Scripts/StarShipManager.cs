using UnityEngine;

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

	private void Awake ()
	{
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of StarShipManager!");
		}
		Instance = this;
	}

	private void Update ()
	{
		timeElapsedLiftOff = Mathf.Min(timeElapsedLiftOff + Time.deltaTime, fullTimeLiftOff);
	}

	public void Reset()
	{
		hullHP = baseHullHP;
		thrusterCount = baseThrusterCount;
		timeElapsedLiftOff = 0f;
	}

	public bool LiftOff()
	{
		return timeElapsedLiftOff == fullTimeLiftOff;
	}

	public float LiftOffReadyPercentage()
	{
		return timeElapsedLiftOff / fullTimeLiftOff * 0.97f;
	}
}
