/*
 * A label with plus and minus parts. Start makes both parts from GameManagerScript's prefabs as
 * children sized to the label. Update tints all three and reports a press on either part through
 * stepperDelegate with isPlus, and OnGUI draws the text and the two signs.
 */
using UnityEngine;

public class StepperScript : MonoBehaviour {

	public delegate void StepperDelegate(int id, bool isPlus);

	public string text = string.Empty;
	public int id;
	public StepperDelegate stepperDelegate;
	public bool isVisible = true;

	private Transform plus;
	private Transform minus;
	private GUIStyle style;

	void Start () {
		style = ButtonScript.NewStyle();
		plus = PlacePart(GameManagerScript.Instance.StepperPlusPrefab, 1);
		minus = PlacePart(GameManagerScript.Instance.StepperMinusPrefab, -1);
	}

	// A square part as high as the stepper, at its right (side 1) or left (side -1) end.
	Transform PlacePart (Transform prefab, float side) {
		Transform part = Instantiate(prefab) as Transform;
		Vector3 size = renderer.bounds.max - renderer.bounds.min;
		Vector3 partSize = part.renderer.bounds.max - part.renderer.bounds.min;
		Vector3 scale = part.localScale;
		// Both axes scale to the stepper's height, so each part is a square as high as the label.
		scale.x *= size.y / partSize.x;
		scale.y *= size.y / partSize.y;
		part.localScale = scale;
		// The offset (width − height) / 2 puts the part's outer edge on the label's edge. On a 3 ×
		// 1 label the parts are 1 × 1, centred 1 unit to either side.
		part.position = renderer.bounds.center + new Vector3(side * (size.x - size.y) / 2, 0, 0);
		part.parent = transform;
		return part;
	}

	void Update () {
		Color color = FireManager.Instance.IsFullFire() ? new Color(0.8f, 0.8f, 0.8f) : new Color(31f / 255f, 36f / 255f, 71f / 255f);
		if (!isVisible) {
			color = Color.clear;
		}
		GetComponent<SpriteRenderer>().color = color;
		plus.GetComponent<SpriteRenderer>().color = color;
		minus.GetComponent<SpriteRenderer>().color = color;
		// A hidden stepper still clears its colours each frame but takes no presses.
		if (!isVisible) {
			return;
		}
		if (ButtonScript.IsTouchedDown(ButtonScript.GUIRect(plus))) {
			stepperDelegate(id, true);
		}
		if (ButtonScript.IsTouchedDown(ButtonScript.GUIRect(minus))) {
			stepperDelegate(id, false);
		}
	}

	void OnGUI () {
		if (!isVisible) {
			return;
		}
		style.normal.textColor = FireManager.Instance.IsFullFire() ? Color.black : Color.white;
		style.fontSize = (int)(0.03f * Screen.width * LanguageManager.Instance.fontSizeMultiplier);
		GUI.Label(ButtonScript.GUIRect(this), text, style);
		GUI.Label(ButtonScript.GUIRect(plus), "+", style);
		GUI.Label(ButtonScript.GUIRect(minus), "-", style);
	}
}
