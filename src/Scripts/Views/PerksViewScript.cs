/*
 * Shows the player's earned perks as a column of grey text labels under a back button. Start
 * gathers the list once from recorded events and fixes the top-left anchor. OnGUI then draws one
 * label per entry on each GUI pass, working downward from that anchor. Tapping the back button, id
 * 1, loads the dusty path view.
 */
using UnityEngine;
using System.Collections.Generic;

public class PerksViewScript : BaseViewScript
{
	/// <summary>
	/// Holds the anchor of the first label in screen coordinates, with y measured from the bottom
	/// of the screen, as computed in Start.
	/// </summary>
	private float x;
	private float y;

	/// <summary>
	/// Each entry holds a perk title, a newline and tab, the description, and a trailing newline.
	/// </summary>
	public List<string> perksList;

    public override void Start()
    {
        base.Start();
        this.style.normal.textColor = Color.grey;

		// The list is built only here, so a perk earned while this view is open appears only after
		// Start runs again. The order of the checks below is the display order.
		perksList = new List<string> ();

		if (EventManager.Instance.IsEventDone (EventManager.DREVENT.STEALTHY_PERK_EARNED)) {
			perksList.Add(GS(LanguageManager.StringKey.PP_STEALTH) + "\n\t" + GS(LanguageManager.StringKey.PP_STEALTH_DES) + "\n");
		}

		if (EventManager.Instance.IsEventDone (EventManager.DREVENT.SCOUT_PERK_EARNED)) {
			perksList.Add(GS(LanguageManager.StringKey.PP_SCOUT) + "\n\t" + GS(LanguageManager.StringKey.PP_SCOUT_DES) + "\n");
		}

		if (EventManager.Instance.IsEventDone (EventManager.DREVENT.STRENTH_PERK_EARNED)) {
			perksList.Add(GS(LanguageManager.StringKey.PP_STRENGTH) + "\n\t" + GS(LanguageManager.StringKey.PP_STRENGTH_DES) + "\n");
		}

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.EVEASION_PERK_EARNED))
        {
            perksList.Add(GS(LanguageManager.StringKey.PP_EVASION) + "\n\t" + GS(LanguageManager.StringKey.PP_EVASION_DES) + "\n");
        }

        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.PRECISION_PERK_EARNED))
        {
            perksList.Add(GS(LanguageManager.StringKey.PP_PRECISE) + "\n\t" + GS(LanguageManager.StringKey.PP_PRECISE_DES) + "\n");
        }


        if (EventManager.Instance.IsEventDone(EventManager.DREVENT.GASTRONOME_PERK_EARNED))
        {
            perksList.Add(GS(LanguageManager.StringKey.PP_GASTRONOME) + "\n\t" + GS(LanguageManager.StringKey.PP_GASTRONOME_DES) + "\n");
        }

		PlaceBackButton (1);

		x = Camera.main.WorldToScreenPoint (BaseViewScript.topLeft).x + BaseViewScript.paddingInPixels;
		// Sets y below the top-left corner by two paddings plus one button height, which leaves
		// room for the back button row.
		y = Camera.main.WorldToScreenPoint (BaseViewScript.topLeft).y - (2 * BaseViewScript.paddingInPixels + BaseViewScript.buttonHeightInPixels);
    }

    void Update()
    {
      
    }

    void OnGUI()
    {
		for (int i = 0; i < perksList.Count; i++) 
		{
			// Subtracting from Screen.height converts to GUI coordinates, where y grows downward.
			// Each entry sits notificationHeight plus half a padding lower than the one before:
			// with a height of 40 and padding of 10, entry 2 sits 90 pixels below entry 0.
			float posY = Screen.height - (y - i * (BaseViewScript.notificationHeight + BaseViewScript.paddingInPixels * 0.5f));

			Rect area = new Rect(x, posY, 
				BaseViewScript.notificationWidth, BaseViewScript.notificationHeight);

			GUI.Label(area, this.perksList[i], style);
		}
    }

    public override void ReactToButtonTap(int num)
    {
		switch (num) {

		case 1:
			GameManagerScript.Instance.LoadDustyPathView (this.gameObject);
			break;

		default:
			break;

		}
    }

}
