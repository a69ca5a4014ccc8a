// Stand-in for UnityEngine (Unity engine API): Input (mouse and touch count set by the host).
namespace UnityEngine
{
	public sealed class Input
	{
		static Vector3 s_MousePosition;
		static readonly bool[] s_Held = new bool[3], s_Down = new bool[3], s_Up = new bool[3];
		static int s_TouchCount;

		static Input() { EngineHost.Resetting += () => { HostSetTouchCount(0); for (int i = 0; i < 3; i++) s_Held[i] = false; EndFrame(); }; }

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static int touchCount { get { return s_TouchCount; } }
		/// <summary>
		/// These look only at the three mouse buttons, as the stub has no keyboard, while Unity's
		/// anyKey and anyKeyDown also count keyboard keys.
		/// </summary>
		public static bool anyKey { get { return s_Held[0] || s_Held[1] || s_Held[2]; } }
		public static bool anyKeyDown { get { return s_Down[0] || s_Down[1] || s_Down[2]; } }

		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_Held[button]; }
		public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_Down[button]; }
		public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_Up[button]; }

		public static void HostSetMouse(Vector3 screenPosition, bool pressed) { HostSetMouse(screenPosition, 0, pressed); }

		public static void HostSetMouse(Vector3 screenPosition, int button, bool pressed)
		{
			s_MousePosition = screenPosition;
			if (s_Held[button] == pressed) return;
			s_Held[button] = pressed;
			if (pressed) s_Down[button] = true; else s_Up[button] = true;
		}

		public static void HostSetTouchCount(int count) { s_TouchCount = count; }

		// The core calls this at the end of each frame: Down/Up last one frame.
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) s_Down[i] = s_Up[i] = false;
		}
	}
}
