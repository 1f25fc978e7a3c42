// Stand-in for Unity's engine: Input, holding what the host set for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(); // for the next frame
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();    // this frame
		static bool touchPending;
		static bool mouseDown;
		static bool mouseUp;

		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }

		// Host: the key goes down for the next frame only.
		public static void PressKey(KeyCode key)
		{
			pressed.Add(key);
		}

		// Host: a touch / left click; down during the next frame, up the frame after.
		public static void Touch()
		{
			touchPending = true;
		}

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			mouseUp = mouseDown;
			mouseDown = touchPending;
			touchPending = false;
		}

		internal static void Reset()
		{
			pressed.Clear();
			down.Clear();
			touchPending = false;
			mouseDown = false;
			mouseUp = false;
			acceleration = Vector3.zero;
			mousePosition = Vector3.zero;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static int touchCount { get { return mouseDown ? 1 : 0; } }

		// No axis input comes from the host.
		public static float GetAxis(string axisName)
		{
			return 0f;
		}
	}

	public enum KeyCode
	{
		None,
		Backspace, Tab, Return, Escape, Space, Delete,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		Mouse0, Mouse1, Mouse2,
		Menu
	}
}
