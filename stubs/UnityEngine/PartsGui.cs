// Stand-in for UnityEngine.dll (Unity 4): the legacy screen GUI (GUIText, GUITexture, GUI, GUIUtility),
// TextMesh, RectTransform, and the UnityEngine.UI Image / UnityEngine.EventSystems types the game names.
// Nothing is drawn: elements hold their values, GUI labels are kept for the host (EngineHost.Labels) and GUI
// answers button clicks.

namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public int fontSize { get; set; }
		public Vector2 pixelOffset { get; set; }
	}

	// A screen picture placed in viewport units: transform.position x,y (0..1 of the screen) is its centre,
	// localScale x,y (fractions of the screen) its size.
	public class GUITexture : Behaviour
	{
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture { get; set; }

		// True when the screen point (pixels, y up) lies on the picture.
		public bool HitTest(Vector3 screenPoint)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			float left = p.x * Screen.width - w * 0.5f, bottom = p.y * Screen.height - h * 0.5f;
			return screenPoint.x >= left && screenPoint.x <= left + w && screenPoint.y >= bottom && screenPoint.y <= bottom + h;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public int fontSize { get; set; }
	}

	// Immediate-mode GUI called from OnGUI. Rects are in pixels from the top-left corner (y down).
	public static class GUI
	{
		public static void Label(Rect position, string text) { EngineHost.Labels.Add(text); }

		// True in the frame the left mouse button goes down inside the rect.
		public static bool Button(Rect position, string text)
		{
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonDown(0) && position.Contains(mouse);
		}
	}

	public class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}
