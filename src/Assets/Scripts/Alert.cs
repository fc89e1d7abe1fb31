/*
 * Holds one alert's data: its type, title and subtitle, an integer tag, and the list of buttons it
 * shows.
 */
using UnityEngine;
using System.Collections.Generic;

public class Alert {

	public AlertManager.ALERT_TYPE type;
	public string title;
	public string subtitle;
	public int alert_tag; // If no tag specify -1
	public List<AlertButton> buttons;

	public Alert(AlertManager.ALERT_TYPE type, string title, string sub_title, int alert_tag, List<AlertButton> buttons)
	{
		this.type = type;
		this.title = title;
		subtitle = sub_title;
		this.alert_tag = alert_tag;
		this.buttons = buttons;
	}

	/// <summary>
	/// Leaves every field at its default for callers to fill in.
	/// </summary>
	public Alert()
	{

	}
}
