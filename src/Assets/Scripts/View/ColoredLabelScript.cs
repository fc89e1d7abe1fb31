/*
 * A button whose sprite takes the fixed color field instead of the fire tint.
 */
using UnityEngine;

public class ColoredLabelScript : ButtonScript {

	public Color color;

	protected override Color SpriteColor () {
		return color;
	}
}
