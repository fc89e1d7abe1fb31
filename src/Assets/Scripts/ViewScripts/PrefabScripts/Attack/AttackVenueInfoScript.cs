/*
 * Shows a title, a subtitle and a timed red feedback line for an alert tied to one capture-attack
 * component. Button taps go to infoOverDelegate together with that component.
 */
using UnityEngine;

public class AttackVenueInfoScript : AlertViewScript {
	
	public FightManager.CAPTURE_ATTACK_COMPONENTS component;
	public AttackInfoOverDelegate infoOverDelegate;
	
	public override void ReactToButtonTap(int num)
	{
		infoOverDelegate(component,num);
	}

	private void OnGUI()
    {
		if(title!=null)
		{
			// Titles of 25 or more characters get a smaller font, scaled by screen width.
			style.fontSize = (int )((title.Length<25?.06f:.05f)*Screen.width*LanguageManager.Instance.fontSizeMultiplier);
	        
			GUI.Label(titleRect, title, style);
			
			style.fontSize = (int )((subtitle.Length<25?.05f:.04f)*Screen.width*LanguageManager.Instance.fontSizeMultiplier);

			GUI.Label(subTitleRect, subtitle, style);
		}
		
		if(feedbacktime>0)
		{
			style.fontSize = (int )(0.03*Screen.width*LanguageManager.Instance.fontSizeMultiplier);
			style.normal.textColor = Color.red;
			GUI.Label(notRect, feedback, style);
		}

		// The style is shared, so the red feedback colour is reset here.
		style.normal.textColor = Color.black;
	}
	
	
	public delegate void AttackInfoOverDelegate(FightManager.CAPTURE_ATTACK_COMPONENTS component,int index);
}
