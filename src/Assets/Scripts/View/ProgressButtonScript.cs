using UnityEngine;

public class ProgressButtonScript : ButtonScript {

	public Vector2 size;
	public float barDisplay;

	// The view made the sprite transparent: the bar is the button.
	protected override Color SpriteColor () {
		return Color.clear;
	}

	public override void OnGUI () {
		if (!isVisible) {
			return;
		}
		Rect rect = GUIRect(this);
		GUI.DrawTexture(rect, GameManagerScript.Instance.emptyTex);
		GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width * barDisplay, rect.height), GameManagerScript.Instance.fullTex);
		base.OnGUI();
	}
}
