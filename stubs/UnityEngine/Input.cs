// Stand-in for Unity's engine: Input, holding what the host set for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(); // for the next frame
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();    // this frame
		static readonly Queue<Vector3> dragSteps = new Queue<Vector3>();    // the pointer's movement, a held frame each
		static bool touchPending;
		static bool touchFrame;
		static bool held;
		static bool wasHeld;
		static Vector3 axis;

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

		// Host: the pointer goes down mid-screen, moves by delta over that many frames, and is
		// released the frame after.
		public static void Drag(Vector3 delta, int frames)
		{
			mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
			dragSteps.Enqueue(Vector3.zero);
			for (int i = 0; i < frames; i++)
				dragSteps.Enqueue(delta / frames);
		}

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			wasHeld = held;
			touchFrame = touchPending;
			touchPending = false;
			bool dragging = dragSteps.Count > 0;
			axis = dragging ? dragSteps.Dequeue() : Vector3.zero;
			mousePosition += axis;
			held = touchFrame || dragging;
		}

		internal static void Reset()
		{
			pressed.Clear();
			down.Clear();
			dragSteps.Clear();
			touchPending = false;
			touchFrame = false;
			held = false;
			wasHeld = false;
			axis = Vector3.zero;
			acceleration = Vector3.zero;
			mousePosition = Vector3.zero;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		// A touch is always a fresh press; a drag presses on its first frame.
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && held && (touchFrame || !wasHeld);
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && wasHeld && !held;
		}

		public static int touchCount { get { return held ? 1 : 0; } }

		// "Mouse X" and "Mouse Y": the pointer's movement this frame.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X")
				return axis.x;
			if (axisName == "Mouse Y")
				return axis.y;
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
