// Stand-in for the Unity engine's Input: axes, keys, touches and acceleration as the host sets them
// through EngineHost.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static Vector2[] previous = new Vector2[0];

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 acceleration { get { return EngineHost.Acceleration; } }

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		// Touch i is finger i; one that was held last frame and is gone now reads Ended once.
		internal static void BeginFrame()
		{
			held = pending;
			pending = new HashSet<KeyCode>();
			Vector2[] now = EngineHost.Touches ?? new Vector2[0];
			List<Touch> list = new List<Touch>();
			for (int i = 0; i < now.Length || i < previous.Length; i++) {
				Touch t = new Touch { fingerId = i };
				if (i >= now.Length) {
					t.position = previous[i];
					t.phase = TouchPhase.Ended;
				}
				else if (i >= previous.Length) {
					t.position = now[i];
					t.phase = TouchPhase.Began;
				}
				else {
					t.position = now[i];
					t.deltaPosition = now[i] - previous[i];
					t.phase = t.deltaPosition == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
				}
				list.Add(t);
			}
			touches = list.ToArray();
			previous = (Vector2[])now.Clone();
		}

		internal static void EndFrame() { held.Clear(); }

		internal static void Reset()
		{
			axes.Clear();
			pending.Clear();
			held.Clear();
			previous = new Vector2[0];
			touches = new Touch[0];
		}
	}
}
