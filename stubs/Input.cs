// Stand-in for the Unity engine (UnityEngine): keys, mouse, touches and axes that the host sets, and
// the immediate-mode GUI.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Space,
		Period,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4,
		Alpha5,
		Alpha6,
		H,
		J,
		K,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>A press or release shows in GetKeyDown, GetMouseButtonDown or Up for the next frame only.</summary>
	public static class Input
	{
		static readonly HashSet<object> held = new HashSet<object>(), pressed = new HashSet<object>(), released = new HashSet<object>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return pressed.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return released.Contains(button); }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static void Press(KeyCode key) { Press((object)key); }
		public static void Release(KeyCode key) { Release((object)key); }

		public static void PressMouse(int button, Vector3 position)
		{
			mousePosition = position;
			Press((object)button);
		}

		public static void ReleaseMouse(int button) { Release((object)button); }

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		static void Press(object key)
		{
			held.Add(key);
			pressed.Add(key);
		}

		static void Release(object key)
		{
			held.Remove(key);
			released.Add(key);
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			axes.Clear();
			mousePosition = new Vector3();
			touches = new Touch[0];
		}
	}

	public static class GUI
	{
		public static void Box(Rect position, string text)
		{
		}

		/// <summary>True when the left button was released inside the rect this frame (mouse position taken as GUI coordinates).</summary>
		public static bool Button(Rect position, string text)
		{
			return Input.GetMouseButtonUp(0) && position.Contains(Input.mousePosition);
		}
	}
}
