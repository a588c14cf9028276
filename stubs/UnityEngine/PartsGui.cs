// Stand-in for UnityEngine.dll (Unity 4): the legacy screen GUI (GUIElement, GUIText, GUITexture, GUI, GUIUtility),
// TextMesh, RectTransform, and the UnityEngine.UI Image / UnityEngine.EventSystems types the game names.
// Nothing is drawn: elements hold their values, GUI keeps what was drawn this frame and answers button clicks.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public int fontSize { get; set; }
		public Vector2 pixelOffset { get; set; }
	}

	// A screen picture placed in viewport units: transform.position x,y (0..1 of the screen) is its centre,
	// localScale x,y (fractions of the screen) its size, and pixelInset moves (x, y) and grows (width, height) it
	// in pixels.
	public class GUITexture : GUIElement
	{
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }

		// True when the screen point (pixels, y up) lies on the picture.
		public bool HitTest(Vector3 screenPoint)
		{
			Vector3 p = transform.position, s = transform.localScale;
			Rect inset = pixelInset;
			float w = s.x * Screen.width + inset.width, h = s.y * Screen.height + inset.height;
			float left = p.x * Screen.width - s.x * Screen.width * 0.5f + inset.x;
			float bottom = p.y * Screen.height - s.y * Screen.height * 0.5f + inset.y;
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
		// What was drawn in the current frame: each label or button with its rect.
		internal static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();
		static int drawnFrame = -1;

		// A new frame starts a new drawing: what was drawn and the rotation are forgotten.
		internal static void BeginDrawing()
		{
			if (drawnFrame == Time.frameCount) return;
			drawn.Clear();
			drawnFrame = Time.frameCount;
			GUIUtility.rotation = 0f;
		}

		static void Draw(Rect position, string text)
		{
			BeginDrawing();
			drawn.Add(new KeyValuePair<Rect, string>(position, text));
		}

		public static void Label(Rect position, string text) { Draw(position, text); }

		// True in the frame the left mouse button goes down inside the rect.
		public static bool Button(Rect position, string text)
		{
			Draw(position, text);
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonDown(0) && position.Contains(mouse);
		}
	}

	public class GUIUtility
	{
		// Rotation (degrees, about pivot) applied to the GUI drawn after it in this frame.
		internal static float rotation;
		internal static Vector2 pivot;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.BeginDrawing();
			rotation += angle;
			pivot = pivotPoint;
		}
	}

	public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public class Image : Graphic { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}
