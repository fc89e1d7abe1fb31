/*
 * A sprite button drawn with immediate-mode GUI. Each frame Update tints the sprite by the fire
 * state, detects a press inside its on-screen rect and reports the release, while OnGUI writes the
 * text over the same rect. Other view scripts share its static helpers, which map sprites to GUI
 * rects, test presses and build text styles.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public delegate void ButtonDelegate(int id);

	public string text = string.Empty;
	public int id;
	public ButtonDelegate touchDownDelegate;
	public ButtonDelegate touchUpDelegate;
	public bool isVisible = true;
	public Color forcedColor = new Color(31f / 255f, 36f / 255f, 71f / 255f);
	public Color forcedColorOnRoar = new Color(0.8f, 0.8f, 0.8f);
	public Color forcedFontColor = Color.white;
	public Color forcedFontColorOnRoar = Color.black;
	public float fontSize;
	public GUIStyle style;

	private bool isPressed;

	public virtual void Start () {
		style = NewStyle();
	}

	public virtual void Update () {
		GetComponent<SpriteRenderer>().color = isVisible ? SpriteColor() : Color.clear;

		// A press starts only inside the rect, but the release is reported wherever the mouse
		// comes up.
		if (isVisible && IsTouchedDown(GUIRect(this))) {
			isPressed = true;
			touchDownDelegate(id);
		}
		if (isPressed && Input.GetMouseButtonUp(0)) {
			isPressed = false;
			if (touchUpDelegate != null) {
				touchUpDelegate(id);
			}
		}
	}

	public virtual void OnGUI () {
		if (!isVisible) {
			return;
		}
		style.normal.textColor = FireManager.Instance.IsFullFire() ? forcedFontColorOnRoar : forcedFontColor;
		// A positive fontSize is a fraction of screen width and ignores the language multiplier.
		// Otherwise the size is 0.05 × multiplier × width: 40 px on an 800 px screen with
		// multiplier 1.
		style.fontSize = (int)((fontSize > 0 ? fontSize : 0.05f * LanguageManager.Instance.fontSizeMultiplier) * Screen.width);
		GUI.Label(GUIRect(this), text, style);
	}

	protected virtual Color SpriteColor () {
		return FireManager.Instance.IsFullFire() ? forcedColorOnRoar : forcedColor;
	}

	// The sprite's rect on screen, in GUI coordinates.
	public static Rect GUIRect (Component sprite) {
		Vector3 min = Camera.main.WorldToScreenPoint(sprite.renderer.bounds.min);
		Vector3 max = Camera.main.WorldToScreenPoint(sprite.renderer.bounds.max);
		// GUI y runs down from the top: on a 600 px screen, a sprite spanning y 100 to 200 gets
		// top 400 and height 100.
		return new Rect(min.x, Screen.height - max.y, max.x - min.x, max.y - min.y);
	}

	public static bool IsTouchedDown (Rect guiRect) {
		Vector3 touch = Input.mousePosition;
		// True only in the frame the button goes down, with the touch's y flipped the same way.
		return Input.GetMouseButtonDown(0) && guiRect.Contains(new Vector2(touch.x, Screen.height - touch.y));
	}

	public static GUIStyle NewStyle () {
		GUIStyle newStyle = new GUIStyle();
		newStyle.font = GameManagerScript.Instance.font;
		newStyle.alignment = TextAnchor.MiddleCenter;
		return newStyle;
	}
}
