// Stand-in for Unity's immediate-mode GUI (UnityEngine): Event, GUI, GUIStyle and GUIUtility.
// GUI.Button answers a mouse-up inside its rect; GUI.Label keeps the last frame's texts for the
// host; drawing, depth and matrix do nothing more.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, Repaint = 7 }

	public class Event
	{
		public EventType type { get; }
		public Vector2 mousePosition { get; }
		internal Event(EventType type, Vector2 mousePosition) { this.type = type; this.mousePosition = mousePosition; }
		public static Event current { get; internal set; } = new Event(EventType.Repaint, Vector2.zero);
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class RectOffset { public int left, right, top, bottom; }

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	public static class GUI
	{
		internal static readonly List<Event> events = new List<Event>();
		internal static readonly List<string> labels = new List<string>();
		public static int depth { get; set; }
		public static Matrix4x4 matrix { get; set; }

		public static bool Button(Rect position, Texture image) =>
			Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (Event.current.type == EventType.Repaint) labels.Add(text);
		}

		public static void DrawTexture(Rect position, Texture image) { }

		/// <summary>OnGUI once for each input event of the frame, then once to repaint.</summary>
		internal static void RunFrame(List<MonoBehaviour> scripts)
		{
			var frameEvents = new List<Event>(events) { new Event(EventType.Repaint, Event.current.mousePosition) };
			events.Clear();
			labels.Clear();
			foreach (Event e in frameEvents)
			{
				Event.current = e;
				foreach (MonoBehaviour mb in scripts)
					if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Scene.Invoke(mb, "OnGUI");
			}
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
