/*
 * Upgrade screen for the ship: it spends alien alloy on hull or thrusters and shows a liftoff
 * button whose bar tracks readiness. Start places the back, upgrade and liftoff buttons, copies
 * the current alloy count, computes the text rect and resets StarShipManager. Update feeds the
 * liftoff percentage into the progress bar, and button taps are routed by id. The local alienAlloy
 * copy is decremented together with the SupplyManager stock, so the label matches the stock.
 */
using UnityEngine;

public class StarShipViewScript : BaseViewScript
{
	private Rect notificationRect = new Rect();
	private ProgressButtonScript liftoffScript;
	private int alienAlloy;
	
	public override void Start ()
	{	
		base.Start ();
		
		PlaceBackButton(1);
		PlaceUpgradeHullButton();
		PlaceUpgradeThrustersButton();
		PlaceLiftOffProgressButton();
	
		alienAlloy = SupplyManager.Instance.supplies[SupplyManager.SUPPLY.ALIEN_ALLOY];
		
		float y = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + deviceHeightInPixels / 2.0f;
		float x = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - deviceWidthInPixels / 2.0f;
		// The text sits below four paddings and three button heights from the top of the view,
		// spans the width minus side padding, and flips y for GUI coordinates.
		notificationRect = new Rect(x + paddingInPixels, Screen.height - (y - (4 * paddingInPixels + 3 * buttonHeightInPixels)), deviceWidthInPixels - 2 * paddingInPixels, buttonHeightInPixels);

		StarShipManager.Instance.Reset();
	}
	
	private void Update ()
	{	
		// liftoffScript is assigned in Start, so this relies on Start having run first.
		liftoffScript.barDisplay = StarShipManager.Instance.LiftOffReadyPercentage();
	}
	
	private void PlaceUpgradeHullButton()
	{			
		Transform buttonT = PlaceButton();
		AddButtonScript(buttonT, GS(LanguageManager.StringKey.SSP_UPGRADE_HP), 2);	
		
		// Two buttons share a row: centers at padding + 0.5 button width and 2 padding + 1.5
		// button widths.
		buttonT.transform.position = topLeft + new Vector3(padding + 0.5f * buttonSize.x, -2 * padding - 1.5f * buttonSize.y, 0);
	}
	
	private void PlaceUpgradeThrustersButton()
	{	
		Transform buttonT = PlaceButton();
		AddButtonScript(buttonT, GS(LanguageManager.StringKey.SSP_UPGRADE_THRUSTERS), 3);
		
		buttonT.transform.position = topLeft + new Vector3(2 * padding + 1.5f * buttonSize.x, -2 * padding - 1.5f * buttonSize.y, 0);
	}
	
	private void PlaceLiftOffProgressButton()
	{	
		Transform buttonT = PlaceButton();
		liftoffScript = AddProgressButtonScript(buttonT, GS(LanguageManager.StringKey.SSP_LIFT_OFF), 4);
		
		// Centered horizontally, one row below the upgrade buttons.
		buttonT.transform.position = topLeft + new Vector3(deviceWidth/2.0f, -3 * padding - 2.5f * buttonSize.y, 0);
	}
	
	public override void ReactToButtonTap(int num)
	{
		switch(num)
		{
			case 1:	// Back
				GameManagerScript.Instance.LoadDustyPathView(this.gameObject);
				break;
			case 2: // Hull+
				// The check uses the local copy; each tap spends exactly one alloy.
				if(alienAlloy > 0)
				{
					alienAlloy--;
					SupplyManager.Instance.supplies[SupplyManager.SUPPLY.ALIEN_ALLOY]--;
					StarShipManager.Instance.hullHP++;
				}
				break;
			case 3: // Thrusters+
				if(alienAlloy > 0)
				{
					alienAlloy--;
					SupplyManager.Instance.supplies[SupplyManager.SUPPLY.ALIEN_ALLOY]--;
					StarShipManager.Instance.thrusterCount++;
				}
				break;
			case 4: // Liftoff
				// The view changes only when LiftOff reports success.
				if(StarShipManager.Instance.LiftOff())
				{
					GameManagerScript.Instance.LoadSpaceView(this.gameObject);
				}
				break;
		}
	}
	
	private void OnGUI()
	{
		string controlsGlow = GS(LanguageManager.StringKey.SSP_CONTROLS_GLOW);
		string thrusters = GS(LanguageManager.StringKey.SSP_THRUSTERS);
		string hullhp = GS(LanguageManager.StringKey.SSP_HULL_HP);
		string alienalloy = GS(LanguageManager.StringKey.SSP_ALIEN_ALLOY);
		string str = controlsGlow + "\n\n" + thrusters + " " + StarShipManager.Instance.thrusterCount + 
					"\n" + hullhp + " " + StarShipManager.Instance.hullHP + 
					"\n" + alienalloy + " " + alienAlloy;
		GUI.Label(notificationRect, str, style);
	}
}
