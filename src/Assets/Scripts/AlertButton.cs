using UnityEngine;
using System.Collections.Generic;

//This class adds various state information to each button as it is created, and handles it when the button is pressed.
public class AlertButton {

	public Dictionary<SupplyManager.SUPPLY, int> removeSupply;  //contains the number of each supply to remove
	public Dictionary<SupplyManager.SUPPLY, int> addSupply;  //contains the number of each supply to add
	public string title = "Test";
	public string notification = string.Empty;
	public List<Dictionary<string,object>> silentNotification;
	public List<EventManager.DREVENT> eventsToBeUnlocked;
	public bool isDismisal; //true to dismiss dialog view
	public bool isTransactionRelated = true;
	public int buttonTag;

	public AlertButton() {

	}

	/// <summary>
	/// All arguments are stored by reference, so later edits to the passed dictionaries or lists
	/// show up in this button.
	/// </summary>
	public AlertButton(string title, bool isDismisal, int buttonTag, Dictionary<SupplyManager.SUPPLY, int> removeSupply, 
	                   Dictionary<SupplyManager.SUPPLY, int> addSupply, List<Dictionary<string,object>> silentNotification, List<EventManager.DREVENT> eventsToBeUnlocked)
	{
		this.title = title;
		this.buttonTag = buttonTag;
		this.removeSupply = removeSupply;
		this.addSupply = addSupply;
		this.silentNotification = silentNotification;
		this.eventsToBeUnlocked = eventsToBeUnlocked;
		this.isDismisal = isDismisal;
	}

	// This constructor will be for the decided results. e.h. "Are You you want to live Y/N, y will have one event, n will have another".
	public AlertButton(string title, bool isDismisal, int buttonTag, EventManager.DREVENT eventToBeUnlocked)
	{
		this.title = title;
		this.buttonTag = buttonTag;
		// Wraps the single event in a one-element list so callers read eventsToBeUnlocked the same
		// way for every constructor.
		this.eventsToBeUnlocked = new List<EventManager.DREVENT>() {eventToBeUnlocked};
		this.isDismisal = isDismisal;
	}

	// This bad boy is for map options, or continue buttons. 
	public AlertButton(string title, bool isDismisal, int buttonTag)
	{
		this.title = title;
		this.isDismisal = isDismisal;
		// Only this constructor clears isTransactionRelated; the other constructors keep the
		// default of true.
		this.isTransactionRelated = false;
		this.buttonTag = buttonTag;
	}

}
