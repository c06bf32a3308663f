// Stand-in for the Unity engine: input whose state the caller sets, and the screen's size. Keys and
// buttons pressed or released count for one step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Screen
	{
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly bool[] mouseButtonsDown = new bool[3], mouseButtonsHeld = new bool[3], mouseButtonsUp = new bool[3];
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition { get; set; }
		public static int touchCount => touches.Count;

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButtonDown(int button) => mouseButtonsDown[button];
		public static bool GetMouseButton(int button) => mouseButtonsHeld[button];
		public static bool GetMouseButtonUp(int button) => mouseButtonsUp[button];

		/// <summary>Throws where there is no such touch, as the engine does.</summary>
		public static Touch GetTouch(int index) => index < touches.Count ? touches[index] : throw new ArgumentException("Index out of bounds.");

		/// <summary>Presses the mouse button at a screen point; it stays held until Release.</summary>
		public static void Press(Vector3 screenPoint, int button = 0)
		{
			mousePosition = screenPoint;
			mouseButtonsDown[button] = mouseButtonsHeld[button] = true;
		}

		public static void Release(int button = 0)
		{
			mouseButtonsHeld[button] = false;
			mouseButtonsUp[button] = true;
		}

		internal static void Clear()
		{
			keysDown.Clear();
			Array.Clear(mouseButtonsDown);
			Array.Clear(mouseButtonsUp);
		}

		internal static void Reset()
		{
			Clear();
			Array.Clear(mouseButtonsHeld);
			touches.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
