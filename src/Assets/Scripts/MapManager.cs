/*
 * Holds the world map as three flat arrays over a 41 by 41 grid: which cells are seen, which place
 * sits in each cell, and which cells are captured. A new game scatters the places of placesTable
 * at random within each row's distance band and reveals the village's surroundings; otherwise
 * Start loads the three arrays from the save. Index turns a cell into its array slot, Distance and
 * Terrain measure from the centre, and SequenceFor turns a cell's place into the fight sequence a
 * visit starts.
 */
using UnityEngine;
using System.IO;
using System.Threading;

public class MapManager : BaseManager {

	public enum GRID_TYPE
	{
		TREE,
		GRASS,
		DESERT
	}

	public static MapManager Instance;

	public bool isSaving;

	//the world is size x size cells with the village at its centre (radius, radius); y grows to the north
	public const int radius = 20;
	/// <summary>
	/// size is 41, so each array holds 1681 cells; cell (x, y) sits at x + y * 41, and the village
	/// at (20, 20) sits at 840.
	/// </summary>
	public const int size = 2 * radius + 1;

	public bool[] revealed;
	public int[] places;			//the place's first capture sequence, or -1 for open land
	public bool[] captured;

	//where the hero of the current expedition stands
	public Hero hero;
	/// <summary>
	/// The hero and its position are not part of the saved map.
	/// </summary>
	public int heroX;
	public int heroY;

	string filePath = "map.dat";

	//place (its first sequence), number of variants, how many, nearest and farthest distance from the village
	static int[,] placesTable = {
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.HOUSE_A, 2, 8, 2, 12},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_A, 3, 5, 3, 10},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.IRON_MINE, 1, 1, 5, 5},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.FRIENDLY_POST, 1, 6, 6, 30},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.COAL_MINE, 1, 1, 10, 10},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_A, 5, 8, 10, 20},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.MURKY_SWAMP, 1, 1, 15, 30},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.BORE_HOLE, 1, 5, 15, 30},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE, 1, 1, 18, 18},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.FORGOTTEN_BATTLE, 1, 4, 18, 30},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_A, 5, 10, 20, 35},
		{(int)FightManager.CAPTURE_ATTACK_SEQUENCE.CRASHED_SHIP, 1, 1, 28, 28}
	};

	void Awake()
	{
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of MapManager!");
		}

		Instance = this;
	}

	void Start () {
		var path = Application.persistentDataPath + "/" + filePath;
		FileInfo f = new FileInfo(path);
		if (f == null || !f.Exists)
		{
			NewWorld();
		}
		else
		{
			SerializableDictionary<string, object> data = (SerializableDictionary<string, object>)EasySerializer.DeserializeObjectFromFile(path);
			revealed = (bool[])data["revealed"];
			places = (int[])data["places"];
			captured = (bool[])data["captured"];
		}
	}

	void NewWorld()
	{
		revealed = new bool[size * size];
		captured = new bool[size * size];
		places = new int[size * size];
		for (int i = 0; i < places.Length; i++)
		{
			places[i] = -1;
		}

		for (int p = 0; p < placesTable.GetLength(0); p++)
		{
			// Rows are placed in table order, each n times, by drawing random cells until one is
			// free and its distance lies between nearest and farthest. The iron mine's band of 5
			// to 5 means one of the 20 cells exactly 5 steps away.
			for (int n = 0; n < placesTable[p, 2]; n++)
			{
				int i;
				do
				{
					i = Random.Range(0, places.Length);
				}
				while (places[i] != -1 || Distance(i % size, i / size) < placesTable[p, 3] || Distance(i % size, i / size) > placesTable[p, 4]);
				// Only the row's first sequence is stored; SequenceFor picks the variant on each
				// visit.
				places[i] = placesTable[p, 0];
			}
		}
		// Reveals the 13 cells within two steps of the village.
		Reveal(radius, radius, 2);
	}

	public int Index(int x, int y)
	{
		return x + y * size;
	}

	public int Distance(int x, int y)
	{
		// Steps from the village counted along the axes, not in a straight line: (25, 17) is 5 + 3
		// = 8 away.
		return System.Math.Abs(x - radius) + System.Math.Abs(y - radius);
	}

	public GRID_TYPE Terrain(int x, int y)
	{
		int distance = Distance(x, y);
		// Example: distance 8 is tree, 9 to 15 is grass, and 16 or more is desert.
		return distance <= 8 ? GRID_TYPE.TREE : distance <= 15 ? GRID_TYPE.GRASS : GRID_TYPE.DESERT;
	}

	//the sequence a visit to this place launches: a random one of its variants
	public FightManager.CAPTURE_ATTACK_SEQUENCE SequenceFor(int place)
	{
		for (int p = 0; p < placesTable.GetLength(0); p++)
		{
			if (placesTable[p, 0] == place)
			{
				// Variants are the enum values directly after the stored one, so a house with 2
				// variants gives HOUSE_A or the value after it. A value not in the table is
				// returned unchanged.
				return (FightManager.CAPTURE_ATTACK_SEQUENCE)(place + Random.Range(0, placesTable[p, 1]));
			}
		}
		return (FightManager.CAPTURE_ATTACK_SEQUENCE)place;
	}

	//reveals the cells within distance r of (x, y)
	public void Reveal(int x, int y, int r)
	{
		// The loops clip the square to the grid, and the test keeps the diamond of cells at most r
		// steps away.
		for (int i = Mathf.Max(0, x - r); i <= Mathf.Min(size - 1, x + r); i++)
		{
			for (int j = Mathf.Max(0, y - r); j <= Mathf.Min(size - 1, y + r); j++)
			{
				if (System.Math.Abs(i - x) + System.Math.Abs(j - y) <= r)
				{
					revealed[Index(i, j)] = true;
				}
			}
		}
	}

	//the scout's map: reveals an area not yet seen, half way to the edge in one of eight directions
	public void RevealMap()
	{
		int[] dx = {0, 1, 1, 1, 0, -1, -1, -1};
		int[] dy = {1, 1, 0, -1, -1, -1, 0, 1};
		LanguageManager.StringKey[] names = {LanguageManager.StringKey.MM_NORTH, LanguageManager.StringKey.MM_NORTH_EAST,
			LanguageManager.StringKey.MM_EAST, LanguageManager.StringKey.MM_SOUTH_EAST, LanguageManager.StringKey.MM_SOUTH,
			LanguageManager.StringKey.MM_SOUTH_WEST, LanguageManager.StringKey.MM_WEST, LanguageManager.StringKey.MM_NORTH_WEST};

		int dir = Random.Range(0, 8);
		// Probes only each candidate area's centre, ten cells out (radius / 2) from the village.
		// It turns clockwise from a random start to the first unseen centre; if all eight are
		// seen, dir ends back at its start.
		for (int n = 0; n < 8 && revealed[Index(radius + dx[dir] * radius / 2, radius + dy[dir] * radius / 2)]; n++)
		{
			dir = (dir + 1) % 8;
		}
		// Example: north is centred on (20, 30) and reveals every cell within 10 steps of it.
		Reveal(radius + dx[dir] * radius / 2, radius + dy[dir] * radius / 2, radius / 2);
		NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.MM_REVEAL_AREA) + " " + GS(names[dir]), true);
	}

	public void SaveInDifferentThread()
	{
		isSaving = true;
		var path = Application.persistentDataPath + "/" + filePath;
		SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
		// Clone copies the arrays on the calling thread, so the writer thread saves a snapshot
		// while the game keeps changing the live arrays; isSaving stays true until the file is
		// written.
		data["revealed"] = revealed.Clone();
		data["places"] = places.Clone();
		data["captured"] = captured.Clone();
		new Thread(() => {
			EasySerializer.SerializeObjectToFile(data, path);
			isSaving = false;
		}).Start();
	}

	public void DeleteData()
	{
		var path = Application.persistentDataPath + "/" + filePath;
		System.IO.File.Delete(path);
	}
}
