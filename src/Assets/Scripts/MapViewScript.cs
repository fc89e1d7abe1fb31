/*
 * Runs the map screen. Four direction buttons forward their tap ids to MapScript.MovePlayer, and a
 * label shows the hero's water, cured meat and compass reading. Start hands this view to MapScript
 * and FightManager. OnAttackLaunch and OnFightOver hide and restore the buttons and the label
 * around a fight.
 */
using UnityEngine;

public class MapViewScript : BaseViewScript {

	public GameObject sButton;
	public GameObject nButton;
	public GameObject eButton;
	public GameObject wButton;
	public GameObject Map;

	private MapScript mapScript;
	private bool isUnderAttack = false;
	
	ButtonScript nScript;
	ButtonScript eScript;
	ButtonScript sScript;
	ButtonScript wScript;
	
	Rect notRect;
	
	public override void Start()
	{
		base.Start();
		
		// Ids 1–4 (north, east, south, west) are passed unchanged to MapScript.MovePlayer.
		nScript = AddButtonScript(nButton.transform, string.Empty, 1);
		eScript = AddButtonScript(eButton.transform, string.Empty, 2);
		sScript = AddButtonScript(sButton.transform, string.Empty, 3);
		wScript = AddButtonScript(wButton.transform, string.Empty, 4);
		mapScript = Map.GetComponent<MapScript>();
		
		mapScript.viewScript = this;
		FightManager.Instance.mapViewScript = this;
		
		// The label takes the north button's size and screen height, moved to the left screen edge
		// plus padding.
		float leftX = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - BaseViewScript.deviceWidthInPixels / 2f;
		notRect = RectOfSprite(nButton);
		notRect.x =  leftX + BaseViewScript.paddingInPixels;
		
		nScript.forcedColor = Color.white;
		eScript.forcedColor = Color.white;
		sScript.forcedColor = Color.white;
		wScript.forcedColor = Color.white;
	}
	
	public Rect RectOfSprite(GameObject objectToBeRendered)
	{
		Vector3 objectPosition = Camera.main.WorldToScreenPoint(objectToBeRendered.renderer.bounds.center);
		Vector3 spriteSize = Camera.main.WorldToScreenPoint(objectToBeRendered.renderer.bounds.max) - Camera.main.WorldToScreenPoint(objectToBeRendered.renderer.bounds.min);
		// GUI y runs from the top, so the screen-space centre is flipped before the top-left
		// corner is taken.
		Rect r = new Rect(objectPosition.x - spriteSize.x/2,Screen.height - objectPosition.y - spriteSize.y/2,spriteSize.x, spriteSize.y);
		return r;
	}
	
	void Update () 
	{
		nScript.forcedColor = Color.white;
		eScript.forcedColor = Color.white;
		sScript.forcedColor = Color.white;
		wScript.forcedColor = Color.white;
	}
	
	public override void ReactToButtonTap(int num)
	{
			
		mapScript.MovePlayer(num);
	}
	
	void OnGUI()
	{
		if (isUnderAttack)
			return;
		
		style.alignment = TextAnchor.UpperLeft;
		// Font size is 3.5% of the screen width, scaled by the language multiplier.
		style.fontSize = (int)(0.035*Screen.width * LanguageManager.Instance.fontSizeMultiplier);
		style.normal.textColor = Color.grey;
		// The text turns red when water or cured meat drops below 5, for example at 4 water.
		if (DustyPathManager.Instance.hero.currentWater < 5 || DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.CURED_MEAT] < 5)
		{
			style.normal.textColor = Color.red;
		}
		
		GUI.Label(notRect, GS(LanguageManager.StringKey.MAP_WATER) + " " + DustyPathManager.Instance.hero.currentWater + "\n" + GS(LanguageManager.StringKey.MAP_CURED_MEAT) + " "  + DustyPathManager.Instance.hero.supplies[SupplyManager.SUPPLY.CURED_MEAT] + "\n" + mapScript.compassReading, style);
	}
	
	public void OnAttackLaunch () {
		
		nScript.isVisible = false;
		eScript.isVisible = false;
		sScript.isVisible = false;
		wScript.isVisible = false;
		isUnderAttack = true;
		
	}
	
	public void OnFightOver () {
			
			nScript.isVisible = true;
			eScript.isVisible = true;
			sScript.isVisible = true;
			wScript.isVisible = true;
		isUnderAttack = false;
	}
	
	public void SetCurrentPlaceCaptured()
	{
		mapScript.SetCurrentPlaceCaptured();
	}
	
}
