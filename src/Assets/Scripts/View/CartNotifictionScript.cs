/*
 * Shows a line of text over its sprite for four seconds, then calls showEndedDelegate and destroys
 * its own object; the text turns black on a full fire and scales with the language's font
 * multiplier.
 */
using System.Collections;
using UnityEngine;

public class CartNotifictionScript : MonoBehaviour {

	public delegate void ShowEndedDelegate();

	public string text = string.Empty;
	public ShowEndedDelegate showEndedDelegate;

	private GUIStyle style;

	void Start () {
		style = ButtonScript.NewStyle();
		StartCoroutine(Show());
	}

	IEnumerator Show () {
		yield return new WaitForSeconds(4.0f);
		showEndedDelegate();
		Destroy(gameObject);
	}

	void OnGUI () {
		style.normal.textColor = FireManager.Instance.IsFullFire() ? Color.black : Color.white;
		style.fontSize = (int)(0.04f * Screen.width * LanguageManager.Instance.fontSizeMultiplier);
		GUI.Label(ButtonScript.GUIRect(this), text, style);
	}
}
