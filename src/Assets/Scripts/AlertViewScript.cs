/*
 * Shows an alert with a title, a subtitle, one button per entry in buttonLabels and a short-lived
 * feedback line. Start works out the text areas in GUI pixels from the camera centre and the
 * device size, then LoadDetails places the buttons. A button tap is passed to touchUpDelegate
 * together with tagLocal, so one handler can tell alerts apart. Feedback starts a countdown that
 * Update lowers each frame, and OnGUI draws the feedback line only while that countdown is above
 * zero.
 */
using UnityEngine;
using System.Collections.Generic;
public class AlertViewScript : BaseViewScript {

	public delegate void AlertClickDelegate(int tag, int index);

	public int numberOfOptions;
	public string title;
	public string subtitle;
	public int tagLocal;
	public string feedback = "";

	public float feedbacktime = 4f;
	public bool feedbackPositive;
	// This view will NOT implement an exit button.

	public List<string> buttonLabels;
	
	public AlertClickDelegate touchUpDelegate;
	public Rect titleRect;
	public Rect subTitleRect;
	public Rect notRect;

	// Use this for initialization
	virtual public void Start () {
		base.Start ();
		style.normal.textColor = Color.black;
		style.alignment = TextAnchor.MiddleCenter;
		
		// Screen-space left and top edges of the device area centred on the camera; screen y grows
		// upward here, so the top edge is the centre plus half the height.
		float leftX = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - BaseViewScript.deviceWidthInPixels/2f;
		float topY = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + BaseViewScript.deviceHeightInPixels/2f;

		// GUI y grows downward, so Screen.height minus the screen y flips the axis; the title's
		// top edge ends up 2 paddings plus 1 button height below the device top.
		this.titleRect = new Rect(leftX + 2 * BaseViewScript.paddingInPixels, Screen.height - (topY - (2 * BaseViewScript.paddingInPixels + BaseViewScript.buttonHeightInPixels)), BaseViewScript.deviceWidthInPixels - 4 * BaseViewScript.paddingInPixels, 1 * BaseViewScript.buttonHeightInPixels);
		this.subTitleRect = new Rect(leftX + 2 * BaseViewScript.paddingInPixels, Screen.height - (topY - (3 * BaseViewScript.paddingInPixels + 2 * BaseViewScript.buttonHeightInPixels)), BaseViewScript.deviceWidthInPixels - 4 * BaseViewScript.paddingInPixels, 1 * BaseViewScript.buttonHeightInPixels);
		// The feedback row sits 3.5 paddings plus 3 button heights below the top and is half a
		// button high.
		this.notRect = new Rect(leftX + 2 * BaseViewScript.paddingInPixels, Screen.height - (topY - (3.5f * BaseViewScript.paddingInPixels + 3 * BaseViewScript.buttonHeightInPixels)), BaseViewScript.deviceWidthInPixels - 4 * BaseViewScript.paddingInPixels, 0.5f * BaseViewScript.buttonHeightInPixels);
		
		LoadDetails();
	}

	public Transform PlaceAlertButton(int i) {

		float width = BaseViewScript.deviceWidthInPixels - 4 * BaseViewScript.paddingInPixels;
		float height = BaseViewScript.buttonHeightInPixels;
		
		Transform button = Instantiate(buttonBGPrefab) as Transform;
		// Measures the prefab's rendered size in pixels, so the scale can be set to hit the target
		// size; a 400 px target over a measured 200 px gives scale.x = 2.
		Vector3 screenSize = Camera.main.WorldToScreenPoint (button.renderer.bounds.max) - Camera.main.WorldToScreenPoint (button.renderer.bounds.min);
		
		Vector3 scale = button.localScale;
		scale.x = width / screenSize.x;
		scale.y = height / screenSize.y;
		button.localScale = scale;

		// After rescaling, button i is centred horizontally and placed (4+i) paddings plus (i+4.5)
		// button heights below topLeft; i = 0 gives 4 paddings plus 4.5 heights.
		Vector3 offset = new Vector3(deviceWidth/2f, -((4 + i) * padding) - (i + 4.5f) * (button.renderer.bounds.max-button.renderer.bounds.min).y, 0f);
		button.transform.position = topLeft + offset;
		button.parent = this.gameObject.transform;
		
		AddButtonScript(button, buttonLabels[i], i);
		
		return button;
	}


	virtual public void LoadDetails() {
		for (int i = 0; i < buttonLabels.Count; i ++) {
			PlaceAlertButton(i);
		}
	}

	void Update() {
		// Clamped at zero. The default of 4 means the feedback label, empty by default, is drawn
		// for the first four seconds.
		feedbacktime = Mathf.Max (feedbacktime - Time.deltaTime, 0f);
	}


	public override void ReactToButtonTap(int num) {
		touchUpDelegate (tagLocal, num);
	}

	void OnGUI() {

		if (title != null) {
			style.fontSize = (int)((title.Length < 25 ? 0.05f : 0.05f) * Screen.width * LanguageManager.Instance.fontSizeMultiplier);
			GUI.Label(titleRect, title, style);
			style.fontSize = (int)((subtitle.Length < 25 ? 0.05f : 0.05f) * Screen.width * LanguageManager.Instance.fontSizeMultiplier);
			GUI.Label(subTitleRect, subtitle, style);
		}

		if (feedbacktime > 0) {
			style.fontSize = (int)(0.04f * Screen.width * LanguageManager.Instance.fontSizeMultiplier);
			style.normal.textColor = feedbackPositive ? Color.black : Color.red;
			GUI.Label (notRect, feedback, style);
		}
		// style is shared by every label, so the red used for negative feedback is reset here and
		// does not carry into the next frame's title.
		style.normal.textColor = Color.black;
	}

	/// <summary>
	/// Shows the text for 3 seconds, in black when positive and in red otherwise.
	/// </summary>
	public void Feedback(string feedback, bool positive) {
		this.feedbacktime = 3;
		this.feedback = feedback;
		this.feedbackPositive = positive;

	}
}
