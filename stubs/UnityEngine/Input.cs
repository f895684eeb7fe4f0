// Stand-in for the Unity engine's Input: axes, keys, touches and acceleration as the host sets them
// through EngineHost.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only two members, unlike Unity's full key list.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static Vector3 acceleration { get { return EngineHost.Acceleration; } }

		public static float GetAxis(string axisName)
		{
			float v;
			// An unknown axis gives 0 here; Unity throws instead.
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		internal static void BeginFrame()
		{
			held = pending;
			pending = new HashSet<KeyCode>();
			touches = System.Array.ConvertAll(EngineHost.Touches ?? new Vector2[0], p => new Touch { position = p });
		}

		internal static void EndFrame() { held.Clear(); }

		internal static void Reset()
		{
			axes.Clear();
			pending.Clear();
			held.Clear();
			touches = new Touch[0];
		}
	}
}
