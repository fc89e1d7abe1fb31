/*
 * Lays out a farm screen as a five-row by four-column grid of plot buttons inside a fenced border.
 * Start first computes the cell size in world units and pixels. It then places fences and the 20
 * plot buttons, and starts an endless coroutine that plays animal sounds. Every frame, Update
 * copies each plot's data from FarmMananger into the matching button, and plot taps are forwarded
 * back to FarmMananger by index.
 */
using UnityEngine;
using System.Collections;

public class FarmViewScript : BuilderViewScript {
	
	static int numberOfFarmRows = 5;
	static int numberOfColums = 4;
	
	float farmLocalWidth;
	float farmLocalHeight;
	float farmLocalWidthInPixels;
	float farmLocalHeightInPixels;
	
	/// <summary>
	/// Index i holds the button with id i + 10. Update expects FarmMananger to hold 20 matching
	/// entries.
	/// </summary>
	private FarmButtonScript[] buttonArray = new FarmButtonScript[20];
	
	public override void Start()
	{
		base.Start();

		// The cell sizes must be set before AddExtraItems, since fences and plot buttons are sized
		// and placed from them. The height leaves room for four button heights and three paddings.
		farmLocalWidth = (deviceWidth - 2 * padding) / numberOfColums;
		farmLocalHeight = (deviceHeight - 4 * buttonSize.y - 3 * padding) / numberOfFarmRows;
		farmLocalWidthInPixels = (deviceWidthInPixels - 2 * paddingInPixels) / numberOfColums;
		farmLocalHeightInPixels = (deviceHeightInPixels - 4 * buttonHeightInPixels - 3 * paddingInPixels) / numberOfFarmRows;
		
		AddExtraItems();
		StartCoroutine( SetConversation() );
	}
	
	private void Update()
	{
		for(int i = 0 ; i < buttonArray.Length ; i ++)
		{
			buttonArray[i].plotDict = FarmMananger.Instance.mapDictionary[i];
		}
	}
	
	/// <summary>
	/// Id 1 returns to the forest view. Any other id is treated as a plot, so id 10 becomes plot 0.
	/// </summary>
	public override void ReactToButtonTap(int num)
	{
		switch(num)
		{
		case 1:
			GameManagerScript.Instance.LoadSilentForestView(this.gameObject);
			break;
		default:
			FarmMananger.Instance.PlotTapped(num - 10);
			break;
		}
	}
	
	public override void initialiseButtons()
	{
		
	}

	/// <summary>
	/// Waits 7 to 15 seconds between sounds for as long as the coroutine runs. When both animals
	/// are present, Range(0, 10) returns 0 to 9, so each sound has an even chance. When only one is
	/// present, that one sounds, and when neither is present nothing plays.
	/// </summary>
	IEnumerator SetConversation()
	{
		while(true)
		{
			yield return new WaitForSeconds(Random.Range(7f, 15f));
			if (FarmMananger.Instance.IsChickenAvailable())
			{
				if (FarmMananger.Instance.IsCowAvailable())
				{
					if (Random.Range(0, 10) % 2 == 0)
					{
						SoundManagerScript.Instance.MakeChickenSound();
					}
					else
					{
						SoundManagerScript.Instance.MakeCowSound();
					}
				}
				else
				{
					SoundManagerScript.Instance.MakeChickenSound();
				}
			}
			else if (FarmMananger.Instance.IsCowAvailable())
			{
				SoundManagerScript.Instance.MakeCowSound();
			}
		}
	}

	public void AddExtraItems()
	{
		// Five vertical fence lines, one per column edge, are each tiled downward from the grid
		// top. The first piece sits at the top, and each later piece steps down 1.2 fence heights
		// until the grid bottom is passed.
		for (int i = 0; i < numberOfColums + 1; i++)
		{
			float yStart = topLeft.y - 2 * buttonSize.y - 3 * padding;  
			
			float fenceY;
			fenceY = yStart;
			float fencesPlaced = 0;
			while (fenceY > yStart - numberOfFarmRows * farmLocalHeight){
				Transform fence = Instantiate(FarmMananger.Instance.vFencePrefab) as Transform;
				fence.localScale = new Vector3(1f, 0.3f, 1f);
				Vector3 size = fence.gameObject.renderer.bounds.max - fence.gameObject.renderer.bounds.min;
				fenceY -= fencesPlaced > 0 ? size.y * 1.2f : 0;
				fencesPlaced++;
				fence.position = new Vector3(topLeft.x + padding + i * farmLocalWidth, fenceY,0);
				fence.parent = transform;
			}
		}
		// Six horizontal fence lines are tiled rightward with 1.2-width steps. A line stops once a
		// piece reaches past the right edge of the grid.
		for (int j = 0; j < numberOfFarmRows + 1; j++)
		{
			float xStart = topLeft.x + padding;
			
			float fenceX;
			fenceX = xStart;
			float fencesPlaced = 0;
			while (fenceX < xStart + numberOfColums * farmLocalWidth) 
			{
				Transform fence = Instantiate(FarmMananger.Instance.hFencePrefab) as Transform;
				fence.localScale = new Vector3(0.3f, 1f, 1f);
				Vector3 size = fence.gameObject.renderer.bounds.max - fence.gameObject.renderer.bounds.min;
				fenceX += fencesPlaced > 0 ? size.x * 1.2f : 0;
				fencesPlaced++;
				fence.position = new Vector3(fenceX, topLeft.y - 2 * buttonSize.y - 3 * padding - j * farmLocalHeight, 0);
				fence.parent = transform;
				if (fenceX + size.x / 2 > xStart + numberOfColums * farmLocalWidth)
				{
					break;
				}
			}
		}
		
		// Plot ids run row by row from 10 to 29. For example, row 1, column 2 gets id 16.
		int plotButtonId = 10;
		for(int i = 0 ; i < numberOfFarmRows ; i ++)
		{
			for(int j = 0 ; j < numberOfColums ; j ++)
			{
				PlaceFarmPlotButton(j, i, plotButtonId);
				plotButtonId ++;
			}	
		}
	}
	
	//x goes from 0 to  3 cols 
	//y goes from 0 to 4 rows
	public Transform PlaceFarmPlotButton(int x, int y, int id )
	{
		// Scales the prefab to one cell in screen pixels and then centres it in its cell. For
		// column 2, row 1, posX is topLeft.x plus padding plus 2.5 cell widths.
		Transform buttonTransform = Instantiate(buttonBGPrefab) as Transform;
		var newScale = buttonTransform.localScale;
		Vector3 screenSize = Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(buttonTransform.renderer.bounds.min);
		newScale.x = farmLocalWidthInPixels / screenSize.x;
		newScale.y = farmLocalHeightInPixels / screenSize.y;
		buttonTransform.localScale = newScale;
		
		Vector3 size = buttonTransform.renderer.bounds.max - buttonTransform.renderer.bounds.min;
		float posX = topLeft.x + padding + (x + 0.5f) * size.x;
		float posY = topLeft.y - 3 * padding - 2 * buttonSize.y - (y + 0.5f) * size.y; 
		buttonTransform.position = new Vector3(posX,posY,0);
		buttonTransform.parent = transform;
		
		FarmButtonScript plotButton = AddFarmButtonScript(buttonTransform, string.Empty,  id);
		buttonArray[id - 10] = plotButton;
		return buttonTransform;    
	}
}
