using UnityEngine;

/// <summary>
/// Draws the world held by MapManager as one tile per cell inside a ring of fences. It also moves
/// the hero and sets compassReading, which MapViewScript prints under the supplies.
/// </summary>
public class MapScript : MonoBehaviour {

	public MapViewScript viewScript;
	public string compassReading = string.Empty;

	//the drawn map: the world plus a ring of fences, one tile per cell
	const int drawSize = MapManager.size + 2;
	/// <summary>
	/// Both arrays are indexed (x + 1) + (y + 1) * drawSize, so fence cell (-1, -1) is slot 0.
	/// tilePrefabs holds the prefab each tile came from, and a null slot means nothing is drawn
	/// there.
	/// </summary>
	Transform[] tiles = new Transform[drawSize * drawSize];
	Transform[] tilePrefabs = new Transform[drawSize * drawSize];
	/// <summary>
	/// Indexed like the world cells, with i % size as x and i / size as y. Entries are only ever
	/// set to true, so a road stays once laid.
	/// </summary>
	bool[] roads = new bool[MapManager.size * MapManager.size];
	Transform at;
	float cellSize;
	Vector3 origin;

	void Start()
	{
		MapManager map = MapManager.Instance;
		// Only a different hero resets the position to the village at (radius, radius). The same
		// hero coming back keeps its last cell.
		if (map.hero != DustyPathManager.Instance.hero)
		{
			//a new expedition sets out from the village
			map.hero = DustyPathManager.Instance.hero;
			map.heroX = MapManager.radius;
			map.heroY = MapManager.radius;
		}

		Vector3 area = renderer.bounds.max - renderer.bounds.min;
		// Cells are square and sized from the shorter side so the whole ring fits. For example,
		// bounds of 9.2 by 11.5 with drawSize 23 give cells of 0.4.
		cellSize = Mathf.Min(area.x, area.y) / drawSize;
		// Origin is the centre of cell (0, 0), set so that cell (radius, radius), the village,
		// lands on the renderer's centre.
		origin = renderer.bounds.center - new Vector3(MapManager.radius * cellSize, MapManager.radius * cellSize, 0);
		// The hero marker must exist before Refresh, which moves it on every call.
		at = PlaceTile(GameManagerScript.Instance.atPrefab, map.heroX, map.heroY);

		// Roads come before the first Refresh because PrefabAt reads them.
		MarkRoads();
		Refresh();
	}

	/// <summary>
	/// dir 1 is north (+y), 2 east (+x), 3 south and 4 west, matching the button ids in
	/// MapViewScript.
	/// </summary>
	public void MovePlayer(int dir)
	{
		MapManager map = MapManager.Instance;
		int x = map.heroX + (dir == 2 ? 1 : dir == 4 ? -1 : 0);
		int y = map.heroY + (dir == 1 ? 1 : dir == 3 ? -1 : 0);
		// A blocked path or a step off the world leaves everything as it was, with no water or
		// meat used.
		if (!FightManager.Instance.pathClear || x < 0 || y < 0 || x >= MapManager.size || y >= MapManager.size)
		{
			return;
		}

		map.heroX = x;
		map.heroY = y;
		// The scout perk widens the revealed radius from 2 to 4. Reveal runs before Refresh so the
		// newly seen cells get drawn.
		map.Reveal(x, y, EventManager.Instance.IsEventDone(EventManager.DREVENT.SCOUT_PERK_EARNED) ? 4 : 2);
		Refresh();

		Hero hero = DustyPathManager.Instance.hero;
		int i = map.Index(x, y);
		// Reaching the village is checked before eating and drinking, so the last step home costs
		// nothing.
		if (map.Distance(x, y) == 0)
		{
			DustyPathManager.Instance.ExpeditionComplete(true);
		}
		else if (!hero.DrinkWater() || !hero.EatAMeat())
		{
			// DrinkWater runs first, and EatAMeat only runs if water was drunk. Running out of
			// either ends the expedition as a loss.
			DustyPathManager.Instance.Death();
			DustyPathManager.Instance.ExpeditionComplete(false);
			NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.FM_WORLD_FADES_DEFEATED), true);
		}
		else if (map.places[i] != -1 && !map.captured[i])
		{
			// Buttons are hidden before the fight starts, and OnFightOver shows them again.
			viewScript.OnAttackLaunch();
			FightManager.Instance.LaunchCaptureSequence(map.SequenceFor(map.places[i]));
		}
		else if (map.places[i] == (int)FightManager.CAPTURE_ATTACK_SEQUENCE.IRON_MINE
			|| map.places[i] == (int)FightManager.CAPTURE_ATTACK_SEQUENCE.COAL_MINE
			|| map.places[i] == (int)FightManager.CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE)
		{
			//each mine's captured sequence comes three after its own (IRON_MINE -> IRON_MINE_CAPTURED)
			viewScript.OnAttackLaunch();
			FightManager.Instance.LaunchCaptureSequence((FightManager.CAPTURE_ATTACK_SEQUENCE)(map.places[i] + 3));
		}
		else
		{
			// A plain cell draws an enemy by its terrain and its distance from the village.
			FightManager.Instance.LaunchEnemyForPath(map.Terrain(x, y), map.Distance(x, y));
		}
	}

	/// <summary>
	/// Marks the hero's current cell as captured. Mines and the crashed ship also set their unlock
	/// events, while other places are only marked.
	/// </summary>
	public void SetCurrentPlaceCaptured()
	{
		MapManager map = MapManager.Instance;
		int i = map.Index(map.heroX, map.heroY);
		map.captured[i] = true;

		switch ((FightManager.CAPTURE_ATTACK_SEQUENCE)map.places[i])
		{
		case FightManager.CAPTURE_ATTACK_SEQUENCE.IRON_MINE:
			EventManager.Instance.SetEventDone(EventManager.DREVENT.IRON_MINE_CAPTURED);
			break;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.COAL_MINE:
			EventManager.Instance.SetEventDone(EventManager.DREVENT.COAL_MINE_CAPTURED);
			break;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE:
			EventManager.Instance.SetEventDone(EventManager.DREVENT.SULPHER_MINE_CAPTURED);
			break;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.CRASHED_SHIP:
			EventManager.Instance.SetEventDone(EventManager.DREVENT.STAR_SHIP_FOUND);
			EventManager.Instance.SetEventDone(EventManager.DREVENT.STARSHIP_UNLOCKED);
			break;
		}

		// The road to the new capture and its captured prefab show only after this remark and
		// redraw.
		MarkRoads();
		Refresh();
	}

	//a road runs from the village east or west, then north or south, to each captured place
	void MarkRoads()
	{
		MapManager map = MapManager.Instance;
		// Each captured cell gets an L-shaped road: along the village row to its column, then up
		// or down that column. For a village at (10,10) and a capture at (13,7), cells x 10..13 of
		// row 10 and y 7..10 of column 13 become road.
		for (int i = 0; i < roads.Length; i++)
		{
			if (!map.captured[i])
			{
				continue;
			}
			int x = i % MapManager.size;
			int y = i / MapManager.size;
			for (int rx = Mathf.Min(x, MapManager.radius); rx <= Mathf.Max(x, MapManager.radius); rx++)
			{
				roads[map.Index(rx, MapManager.radius)] = true;
			}
			for (int ry = Mathf.Min(y, MapManager.radius); ry <= Mathf.Max(y, MapManager.radius); ry++)
			{
				roads[map.Index(x, ry)] = true;
			}
		}
	}

	//redraws the cells that changed, moves the hero and points the compass
	void Refresh()
	{
		MapManager map = MapManager.Instance;
		// Runs from -1 to size to include the fence ring around the world.
		for (int y = -1; y <= MapManager.size; y++)
		{
			for (int x = -1; x <= MapManager.size; x++)
			{
				int t = (x + 1) + (y + 1) * drawSize;
				Transform prefab = PrefabAt(x, y);
				// Unchanged cells are skipped, so only cells whose prefab changed are destroyed
				// and placed again.
				if (prefab == tilePrefabs[t])
				{
					continue;
				}
				if (tiles[t] != null)
				{
					Destroy(tiles[t].gameObject);
				}
				tilePrefabs[t] = prefab;
				tiles[t] = prefab == null ? null : PlaceTile(prefab, x, y);
			}
		}
		// The marker sits 0.1 further along negative z than the tiles at -0.1.
		at.position = CellPosition(map.heroX, map.heroY) + new Vector3(0, 0, -0.2f);

		// Picks the uncaptured place with the fewest steps, whether revealed or not. On a tie the
		// lower index wins because the compare is strict.
		int nearest = -1;
		for (int i = 0; i < map.places.Length; i++)
		{
			if (map.places[i] != -1 && !map.captured[i] && (nearest == -1 || Steps(i) < Steps(nearest)))
			{
				nearest = i;
			}
		}
		if (nearest == -1)
		{
			compassReading = string.Empty;
			return;
		}
		int dx = nearest % MapManager.size - map.heroX;
		int dy = nearest / MapManager.size - map.heroY;
		// The larger axis gives the direction, and a tie goes to east or west. For example, dx -3
		// and dy 5 reads north.
		compassReading = dx == 0 && dy == 0 ? GS(LanguageManager.StringKey.MAPS_DESTINATION_REACHED)
			: GS(LanguageManager.StringKey.MAPS_COMPASS) + " " + GS(System.Math.Abs(dx) >= System.Math.Abs(dy)
				? (dx > 0 ? LanguageManager.StringKey.MAPS_EAST : LanguageManager.StringKey.MAPS_WEST)
				: (dy > 0 ? LanguageManager.StringKey.MAPS_NORTH : LanguageManager.StringKey.MAPS_SOUTH));
	}

	int Steps(int i)
	{
		// Grid steps from the hero to cell i: |dx| + |dy|.
		return System.Math.Abs(i % MapManager.size - MapManager.Instance.heroX) + System.Math.Abs(i / MapManager.size - MapManager.Instance.heroY);
	}

	//what is drawn on a cell: a fence on the ring around the world, nothing where unseen
	Transform PrefabAt(int x, int y)
	{
		MapManager map = MapManager.Instance;
		GameManagerScript g = GameManagerScript.Instance;
		// Rows are checked first, so the four corners take the horizontal fence.
		if (y < 0 || y >= MapManager.size)
		{
			return g.hFencePrefab;
		}
		if (x < 0 || x >= MapManager.size)
		{
			return g.vFencePrefab;
		}
		int i = map.Index(x, y);
		if (!map.revealed[i])
		{
			return null;
		}
		// The village always draws as the start tile, even when it is a road end.
		if (map.Distance(x, y) == 0)
		{
			return g.startPrefab;
		}

		bool na = map.captured[i];
		// Places draw over roads and terrain, using their captured prefab once taken. A value of
		// -1 matches no case.
		switch ((FightManager.CAPTURE_ATTACK_SEQUENCE)map.places[i])
		{
		case FightManager.CAPTURE_ATTACK_SEQUENCE.HOUSE_A: return na ? g.houseNAPrefab : g.housePrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.DAMP_CAVE_A: return na ? g.dampCaveNAPrefab : g.dampCavePrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.IRON_MINE: return na ? g.iornMineNAPrefab : g.iornMinePrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.FRIENDLY_POST: return na ? g.outpostNAPrefab : g.outpostPrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.COAL_MINE: return na ? g.coalMineNAPrefab : g.coalMinePrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.DESERTED_TOWN_A: return na ? g.desertedTownNAPrefab : g.desertedTownPrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.MURKY_SWAMP: return na ? g.murkySwampNAPrefab : g.murkySwampPrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.BORE_HOLE: return na ? g.boreholeNAPrefab : g.boreholePrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.SULPHUR_MINE: return na ? g.sulpherMineNAPrefab : g.sulpherMinePrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.FORGOTTEN_BATTLE: return na ? g.battleFieldNAPrefab : g.battleFieldPrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.RUINED_CITY_A: return na ? g.ruinedCityNAPrefab : g.ruinedCityPrefab;
		case FightManager.CAPTURE_ATTACK_SEQUENCE.CRASHED_SHIP: return na ? g.alienshipNAPrefab : g.alienshipPrefab;
		}

		if (roads[i])
		{
			return g.roadPrefab;
		}
		MapManager.GRID_TYPE terrain = map.Terrain(x, y);
		// Any terrain other than TREE or GRASS draws as desert.
		return terrain == MapManager.GRID_TYPE.TREE ? g.treePrefab : terrain == MapManager.GRID_TYPE.GRASS ? g.bushLandPrefab : g.desertPrefab;
	}

	Vector3 CellPosition(int x, int y)
	{
		return origin + new Vector3(x * cellSize, y * cellSize, -0.1f);
	}

	//a tile scaled to one cell and parented to the map
	Transform PlaceTile(Transform prefab, int x, int y)
	{
		// The size is read at the prefab's own scale, and x and y are rescaled to exactly one
		// cell. Z is left as it was.
		Transform tile = Instantiate(prefab) as Transform;
		Vector3 tileSize = tile.renderer.bounds.max - tile.renderer.bounds.min;
		Vector3 scale = tile.localScale;
		scale.x *= cellSize / tileSize.x;
		scale.y *= cellSize / tileSize.y;
		tile.localScale = scale;
		tile.position = CellPosition(x, y);
		// Setting the parent keeps the world position just assigned.
		tile.parent = transform;
		return tile;
	}

	string GS(LanguageManager.StringKey key)
	{
		return LanguageManager.Instance.StringForKey(key);
	}
}
