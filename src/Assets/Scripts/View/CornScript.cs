/*
 * Tints the corn sprite each frame from green at growth 0 to yellow at 1.
 */
using UnityEngine;

public class CornScript : MonoBehaviour {

	public float growth;

	void Update () {
		GetComponent<SpriteRenderer>().color = Color.Lerp(Color.green, Color.yellow, growth);
	}
}
