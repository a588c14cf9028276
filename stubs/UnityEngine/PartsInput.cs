// Stand-in for UnityEngine.dll (Unity 4): Input, Touch, TouchPhase, KeyCode, Screen and RuntimePlatform.
// Input holds what the host part (EngineHost) sets each frame; nothing reads a real device.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Touch(Vector2 position, TouchPhase phase)
		{
			this.position = position;
			this.phase = phase;
		}
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}

	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		A = 97, D = 100, J = 106, S = 115, W = 119,
		Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad8 = 264,
		LeftControl = 306,
	}

	public enum RuntimePlatform
	{
		WindowsPlayer = 2,
		Android = 11,
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> downKeys = new HashSet<KeyCode>();
		internal static readonly List<Touch> touchList = new List<Touch>();
		internal static Vector3 mouse;
		internal static bool[] mouseHeld = new bool[3], mouseDown = new bool[3];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool multiTouchEnabled { get; set; } = true;

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && mouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && mouseDown[button]; }

		public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return downKeys.Contains(key); }

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

		// End of a frame: presses last one frame; held keys, buttons and touches stay.
		internal static void EndFrame()
		{
			downKeys.Clear();
			for (int i = 0; i < 3; i++) mouseDown[i] = false;
		}

		// Back to nothing pressed, no touches, mouse at the origin, all axes 0.
		internal static void Clear()
		{
			heldKeys.Clear();
			EndFrame();
			touchList.Clear();
			mouse = Vector3.zero;
			for (int i = 0; i < 3; i++) mouseHeld[i] = false;
			axes.Clear();
			multiTouchEnabled = true;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}
}
