/*
 * Draws a farm plot button whose child sprites and label follow the plot state held in plotDict,
 * which is read every frame. Start measures the renderer bounds once. Update then calls
 * UpdateItems. When the plot type changes, UpdateItems destroys every spawned child and blanks the
 * text. It then branches on the type to spawn, trim or rescale child sprites and to rebuild the
 * label. The five GameObject lists own the spawned children. Start must run before any spawning,
 * because every placement is computed from size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FarmButtonScript : ButtonScript
{
    /// <summary>
    /// UpdateItems reads this every frame under the keys type, cowCount, milkCount, cornPercentage,
    /// eggCount, chickenCount and roosterCount. The counts are unboxed straight to int and
    /// cornPercentage to float, so each must be stored as exactly that type or the cast throws.
    /// </summary>
    public SerializableDictionary<string, object> plotDict;

    /// <summary>
    /// World-space width and height of the renderer bounds, taken in Start. Every grid and random
    /// placement is centred on this object using half of each.
    /// </summary>
    private Vector3 size;
    /// <summary>
    /// Plot type seen on the previous frame. Because it starts at UNKNOWN, the first frame counts
    /// as a change.
    /// </summary>
    private FarmMananger.FARMPLOT_TYPE currenType = FarmMananger.FARMPLOT_TYPE.UNKNOWN;
	private List<GameObject> trees = new List<GameObject>();
    private List<GameObject> corns = new List<GameObject>();
    private List<GameObject> chickens = new List<GameObject>();
    private List<GameObject> roosters = new List<GameObject>();
    private List<GameObject> cows = new List<GameObject>();

    private bool shouldBeLoadedNew = true;

	public override void Start()
	{
		base.Start();

        this.size = this.gameObject.renderer.bounds.max - this.gameObject.renderer.bounds.min;
        style.alignment = TextAnchor.LowerLeft;
        this.fontSize = 0.025f * LanguageManager.Instance.fontSizeMultiplier;
	}

	public override void Update()
	{
		base.Update();
        forcedFontColor         = Color.white;
        forcedFontColorOnRoar   = Color.blue;
        
        this.UpdateItems();
	}

    private void UpdateItems()
    {
        FarmMananger.FARMPLOT_TYPE type = (FarmMananger.FARMPLOT_TYPE)plotDict["type"];

        // A type change throws away the spawned children of every kind, so a plot that switches
        // from cattle to corn does not keep its cows. The text is blanked because corn, tree and
        // empty plots never write it.
        if (this.currenType != type)
        {
            this.ClearArray(this.trees);
            this.ClearArray(this.corns);
            this.ClearArray(this.chickens);
            this.ClearArray(this.roosters);
            this.ClearArray(this.cows);
            this.text = string.Empty;
        }
        this.currenType = type;

        switch (type)
        {
            case FarmMananger.FARMPLOT_TYPE.CATTLE_PLOT:
                {
                    this.UpdateCows((int)plotDict["cowCount"]);
                   
                    // The label shows current values against fixed caps. With milkCount 40 and
                    // cowCount 3 it reads milk 40/100 and population 3/6.
                    this.text = "  " + GS(LanguageManager.StringKey.FP_MILK) + SupplyManager.ColonString() + (int)plotDict["milkCount"] + SupplyManager.SlashString() + "100\n" +
                                "  " + GS(LanguageManager.StringKey.FP_POPULATION_SHORT) + SupplyManager.ColonString() + (int)plotDict["cowCount"] + SupplyManager.SlashString() + 6;
                } break;
            case FarmMananger.FARMPLOT_TYPE.CORN_PLOT:
                {
                    this.UpdateCorns((float)plotDict["cornPercentage"]);
                } break;
            case FarmMananger.FARMPLOT_TYPE.EMPTY_PLOT:
                {
                } break;
            case FarmMananger.FARMPLOT_TYPE.PAULTRY_PLOT:
                {
                    // Population adds both sexes against a cap of 12, so 5 chickens and 2 roosters
                    // give 7/12.
                    this.text = "  " + GS(LanguageManager.StringKey.FP_EGG) + SupplyManager.ColonString() + (int)plotDict["eggCount"] + SupplyManager.SlashString() + "100\n" +
                                "  " + GS(LanguageManager.StringKey.FP_POPULATION_SHORT) + SupplyManager.ColonString() + ((int)plotDict["chickenCount"] + (int)plotDict["roosterCount"]) + SupplyManager.SlashString() + 12;
                    this.UpdateChickens((int)plotDict["chickenCount"]);
                    this.UpdateRoosters((int)plotDict["roosterCount"]);
                } break;
            case FarmMananger.FARMPLOT_TYPE.TREE_PLOT:
                {
                    this.UpdateTrees();
                } break;
            default: break;
        }
    }

    /// <summary>
    /// Destroys every object in the list and empties it. Unity defers Destroy to the end of the
    /// frame, so the objects may still exist for the rest of this one.
    /// </summary>
    private void ClearArray(List<GameObject> array)
    {
        for (int i = 0; i < array.Count; i++)
        {
            GameObject obj = array[i];
            Destroy(obj);
        }
        array.Clear();
    }
    /// <summary>
    /// Brings the number of chicken sprites to count. It spawns only the shortfall, or destroys the
    /// oldest entries first from index 0, so surviving sprites keep their positions. Unlike
    /// roosters and cows, it leaves the forced colors alone.
    /// </summary>
    private void UpdateChickens(int count)
    {
        float minx = -size.x * 0.5f;
        float maxy = size.y * 0.5f;
        if (this.chickens.Count < count)
        {
            int toAdd = count - this.chickens.Count;
            for (int i = 0; i < toAdd; i++)
            {
                Transform newUnit = Instantiate(FarmMananger.Instance.chickenPrefab) as Transform;
                // Scale is set before parenting, and assigning parent keeps world scale, so 0.5 is
                // a world-space scale rather than one relative to this button.
                newUnit.localScale = new Vector3(0.5f, 0.5f, 1f);
                newUnit.parent = this.transform;
                // Picks a random point in the upper-left quarter of the measured span. With size 4
                // by 2, x falls between -2 and 0 and y between 1 and 0.
                newUnit.localPosition = new Vector3(UnityEngine.Random.Range(minx, minx + size.x * 0.5f), UnityEngine.Random.Range(maxy, maxy - (size.y * 0.5f)), 0f);
                this.chickens.Add(newUnit.gameObject);
            }
        }
        else if (this.chickens.Count > count)
        {
            int toRemove = this.chickens.Count - count;
            for (int i = 0; i < toRemove; i++)
            {
                GameObject first = this.chickens[0];
                Destroy(first);
                this.chickens.RemoveAt(0);
            }
        }
    }
    private void UpdateRoosters(int count)
    {
        float minx = -size.x * 0.5f;
        float maxy = size.y * 0.5f;
        if (this.roosters.Count < count)
        {
            int toAdd = count - this.roosters.Count;
            for (int i = 0; i < toAdd; i++)
            {
                Transform newUnit = Instantiate(FarmMananger.Instance.roosterPrefab) as Transform;
                newUnit.localScale = new Vector3(0.5f, 0.5f, 1f);
                newUnit.parent = this.transform;
                newUnit.localPosition = new Vector3(UnityEngine.Random.Range(minx, minx + size.x * 0.5f), UnityEngine.Random.Range(maxy, maxy - (size.y * 0.5f)), 0f);
                this.roosters.Add(newUnit.gameObject);
            }
        }
        else if (this.roosters.Count > count)
        {
            int toRemove = this.roosters.Count - count;
            for (int i = 0; i < toRemove; i++)
            {
                GameObject first = this.roosters[0];
                Destroy(first);
                this.roosters.RemoveAt(0);
            }
        }
        else return;

        // Reached only when the rooster count actually changed, because an equal count returns
        // early.
        this.forcedColor            = new Color(31 / 255f, 36 / 255f, 71 / 255f);
        this.forcedColorOnRoar      = new Color(0.8f, 0.8f, 0.8f);
    }
    /// <summary>
    /// Uses the same add-or-trim logic as UpdateChickens for cows. Like UpdateRoosters, it sets the
    /// forced colors only when the count changed.
    /// </summary>
    private void UpdateCows(int count)
    {
        float minx = -size.x * 0.5f;
        float maxy = size.y * 0.5f;
        if (this.cows.Count < count)
        {
            int toAdd = count - this.cows.Count;
            for (int i = 0; i < toAdd; i++)
            {
                Transform newUnit = Instantiate(FarmMananger.Instance.cowPrefab) as Transform;
                newUnit.localScale = new Vector3(0.5f, 0.5f, 1f);
                newUnit.parent = this.transform;
                newUnit.localPosition = new Vector3(UnityEngine.Random.Range(minx, minx + size.x * 0.5f), UnityEngine.Random.Range(maxy, maxy - (size.y * 0.5f)), 0f);
                this.cows.Add(newUnit.gameObject);
            }
        }
        else if (this.cows.Count > count)
        {
            int toRemove = this.cows.Count - count;
            for (int i = 0; i < toRemove; i++)
            {
                GameObject first = this.cows[0];
                Destroy(first);
                this.cows.RemoveAt(0);
            }
        }
        else return;

        this.forcedColor            = new Color(31 / 255f, 36 / 255f, 71 / 255f);
        this.forcedColorOnRoar      = new Color(0.8f, 0.8f, 0.8f);
    }
    /// <summary>
    /// On the first call this builds a 5 by 5 grid of 25 stalks; afterwards it only rescales the
    /// existing ones. Stalk height scale is 0.1 plus 0.4 times percentage, so 0 gives 0.1 and 1
    /// gives 0.5.
    /// </summary>
    private void UpdateCorns(float percentage)
    {
        if (this.corns.Count > 0)
        {
            for (int i = 0; i < this.corns.Count; i++)
            {
                Transform corn = this.corns[i].transform;
                // Moving the stalk to this object's parent for a moment makes the new scale apply
                // relative to that parent instead of this button. Reassigning the parent
                // afterwards keeps the resulting world scale.
                corn.parent = this.transform.parent;
                corn.localScale = new Vector3(0.5f, 0.1f + percentage * 0.4f, 1f);
                corn.parent = this.transform;
                // New stalks get no growth value when created. It is first set on the next frame,
                // when this branch runs.
                corn.gameObject.GetComponent<CornScript>().growth = percentage;
            }
        }
        else
        {
            float minx = -this.size.x * 0.5f;
            float maxy = this.size.y * 0.5f;
            int xGrid = 5;
            int yGrid = 5;
            float xCell = this.size.x / xGrid;
            float yCell = this.size.y / yGrid;
            for (int j = 0; j < yGrid; j++)
            {
                for (int i = 0; i < xGrid; i++)
                {
                    Transform corn = Instantiate(FarmMananger.Instance.cornPrefab) as Transform;
                    corn.localScale = new Vector3(0.5f, 0.1f + percentage * 0.4f, 1f);
                    corn.parent = this.transform;
                    // Places each stalk at its cell centre. With size.x 10, xCell is 2 and the
                    // columns sit at -4, -2, 0, 2 and 4. Rows run downward from the top edge.
                    corn.localPosition = new Vector3(minx + ((i + 0.5f) * xCell), maxy - ((j + 0.5f) * yCell), 0f);
                    this.corns.Add(corn.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Spawns a 4 by 4 grid of 16 trees once, and later calls return at once. So the forced colors
    /// are set only on the frame the trees appear, and the trees are never rescaled.
    /// </summary>
    private void UpdateTrees()
    {
        if (this.trees.Count > 0) return;
        this.forcedColor            = Color.black;
        this.forcedColorOnRoar      = Color.black;
        float minx          = -this.size.x * 0.5f;
        float maxy          = this.size.y * 0.5f;
        int xGrid           = 4;
        int yGrid           = 4;
        float xCell         = this.size.x / xGrid;
        float yCell         = this.size.y / yGrid;
        for (int j = 0; j < yGrid; j++)
        {

            for (int i = 0; i < xGrid; i++)
            {

                Transform tree = Instantiate(FarmMananger.Instance.treePrefab) as Transform;
                tree.localScale = new Vector3(0.5f, 0.5f, 1f);
                tree.parent = this.transform;
                tree.localPosition = new Vector3(minx + ((i + 0.5f) * xCell), maxy - ((j + 0.5f) * yCell), 0f);
                this.trees.Add(tree.gameObject);
            }
        }

    }

    /// <summary>
    /// Looks up the localized string for key through the shared LanguageManager instance.
    /// </summary>
    public string GS(LanguageManager.StringKey key)
    {
        return LanguageManager.Instance.StringForKey(key);
    }

}
