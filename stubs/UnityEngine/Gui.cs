// Plain stand-in for the Unity 4.6 engine: immediate-mode GUI. What OnGUI draws is recorded; that record is the screen.
using UnityStandIn;

namespace UnityEngine
{
	public static class GUI
	{
		// GUI coordinates: top-left origin, y down. Empty or transparent text shows nothing.
		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text) && style.normal.textColor.a > 0)
			{
				Player.labels.Add(new Label(text, position));
			}
		}

		// The console screen shows text only.
		public static void DrawTexture(Rect position, Texture2D image)
		{
		}
	}

	// The event OnGUI is called for: the console player calls it once a frame, to draw the screen.
	public class Event
	{
		public static Event current { get; } = new Event();

		public EventType type
		{
			get { return EventType.Repaint; }
		}
	}

	public enum EventType
	{
		Repaint
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
		public Font font { get; set; }
		public TextAnchor alignment { get; set; }
		public FontStyle fontStyle { get; set; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public enum TextAnchor
	{
		UpperLeft,
		MiddleCenter,
		LowerLeft
	}

	public enum FontStyle
	{
		Normal,
		Bold
	}
}
