using UnityEngine;
using System.Collections;

public class FarmViewScript : BuilderViewScript {
	
	static int numberOfFarmRows = 5;
	static int numberOfColums = 4;
	
	float farmLocalWidth;
	float farmLocalHeight;
	float farmLocalWidthInPixels;
	float farmLocalHeightInPixels;
	
	private FarmButtonScript[] buttonArray = new FarmButtonScript[20];
	
	public override void Start()
	{
		base.Start();

		farmLocalWidth = (deviceWidth - 2 * padding) / numberOfColums;
		farmLocalHeight = (deviceHeight - 4 * buttonSize.y - 3 * padding) / numberOfFarmRows;
		farmLocalWidthInPixels = (deviceWidthInPixels - 2 * paddingInPixels) / numberOfColums;
		farmLocalHeightInPixels = (deviceHeightInPixels - 4 * buttonHeightInPixels - 3 * paddingInPixels) / numberOfFarmRows;
		
		AddExtraItems();
		StartCoroutine( SetConversation() );
	}
	
	private void Update()
	{
		for(int i = 0 ; i < 20 ; i ++)
		{
			buttonArray[i].plotDict = FarmMananger.Instance.mapDictionary[i];
		}
	}
	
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
		for (int i = 0; i < numberOfColums + 1; i++)
		{
			float yStart = topLeft.y - 2 * buttonSize.y - 3 * padding;  
			
			float zj;
			zj = yStart;
			float f = 0;
			while (zj > yStart - numberOfFarmRows * farmLocalHeight){
				Transform fe = Instantiate(FarmMananger.Instance.vFencePrefab) as Transform;
				fe.localScale = new Vector3(1f, 0.3f, 1f);
				Vector3 size = fe.gameObject.renderer.bounds.max - fe.gameObject.renderer.bounds.min;
				zj -= f > 0 ? size.y * 1.2f : 0;
				f++;
				fe.position = new Vector3(topLeft.x + padding + i * farmLocalWidth, zj,0);
				fe.parent = transform;
			}
		}
		for (int j = 0; j < numberOfFarmRows + 1; j++)
		{
			float xStart = topLeft.x + padding;
			
			float xj;
			xj = xStart;
			float f = 0;
			while (xj < xStart + numberOfColums * farmLocalWidth) 
			{
				Transform fe = Instantiate(FarmMananger.Instance.hFencePrefab) as Transform;
				fe.localScale = new Vector3(0.3f, 1f, 1f);
				Vector3 size = fe.gameObject.renderer.bounds.max - fe.gameObject.renderer.bounds.min;
				xj += f > 0 ? size.x * 1.2f : 0;
				f++;
				fe.position = new Vector3(xj, topLeft.y - 2 * buttonSize.y - 3 * padding - j * farmLocalHeight, 0);
				fe.parent = transform;
				if (xj + size.x / 2 > xStart + numberOfColums * farmLocalWidth)
				{
					break;
				}
			}
		}
		
		int type = 10;
		for(int i = 0 ; i < numberOfFarmRows ; i ++)
		{
			for(int j = 0 ; j < numberOfColums ; j ++)
			{
				PlaceFarmPlotButton(j, i, type);
				type ++;
			}	
		}
	}
	
	//x goes from 0 to  3 cols 
	//y goes from 0 to 4 rows
	public Transform PlaceFarmPlotButton(int x, int y, int id )
	{
		Transform button1 = Instantiate(buttonBGPrefab) as Transform;
		var scale1 = button1.localScale;
		Vector3 size1 = Camera.main.WorldToScreenPoint(button1.renderer.bounds.max) - Camera.main.WorldToScreenPoint(button1.renderer.bounds.min);
		scale1.x = farmLocalWidthInPixels / size1.x;
		scale1.y = farmLocalHeightInPixels / size1.y;
		button1.localScale = scale1;
		
		Vector3 size = button1.renderer.bounds.max - button1.renderer.bounds.min;
		float x1 = topLeft.x + padding + (x + 0.5f) * size.x;
		float y1 = topLeft.y - 3 * padding - 2 * buttonSize.y - (y + 0.5f) * size.y; 
		button1.position = new Vector3(x1,y1,0);
		button1.parent = transform;
		
		FarmButtonScript horb = AddFarmButtonScript(button1, string.Empty,  id);
		buttonArray[id - 10] = horb;
		return button1;    
	}
}
