// Stand-in for the Unity engine's host side (not Unity API): the build list, stepping frames, input
// and what the stand-ins recorded. The example player and the tests drive the game through it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Each frame is 0.02 unscaled seconds and holds one fixed step.
		public const float FrameTime = 0.02f;
		// Touches held now, in screen pixels; Input.touches is built from them.
		public static Vector2[] Touches = new Vector2[0];
		public static Vector3 Acceleration;
		public static bool Online = true;
		// What the stand-ins recorded: analytics, ads, URLs opened, alerts, vibrations, billing, WWW, quit.
		public static List<string> Records = new List<string>();
		// Errors logged: Debug.LogError, Debug.LogException and exceptions thrown by scripts.
		public static List<string> Errors = new List<string>();
		// Every live object, active or not, in creation order.
		public static List<GameObject> Objects = new List<GameObject>();

		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<int, bool>> loads = new List<KeyValuePair<int, bool>>();
		internal static string[] scenes = new string[0];
		internal static bool building;
		static Action<string> builder;
		static List<Action> later = new List<Action>();

		// Index = build index; build(name) creates that scene's objects when it loads.
		public static void SetBuildList(string[] scenes, Action<string> build)
		{
			EngineHost.scenes = scenes;
			builder = build;
		}

		// Everything goes, DontDestroyOnLoad objects too; time, input (and Online) and records start
		// again; PlayerPrefs are read again from their file.
		public static void Reset()
		{
			foreach (GameObject g in Objects.ToArray())
				if (g.transform.parent == null)
					DestroyNow(g);
			Objects.Clear();
			components.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			loads.Clear();
			later.Clear();
			Records.Clear();
			Errors.Clear();
			Touches = new Vector2[0];
			Acceleration = Vector3.zero;
			Online = true;
			Input.Reset();
			Physics.Reset();
			Time.Reset();
			GUI.Calls = 0;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			PlayerPrefs.Load();
		}

		public static void Step()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			List<Action> now = later;
			later = new List<Action>();
			foreach (Action a in now)
				a();
			RunStarts();
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
					c.done = true;
				if (!c.done && Scripts.Ready(c))
					Scripts.Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			Each("OnGUI");
			foreach (Component c in components.ToArray())
				if (c is Camera && !c.destroyed && ((Camera)c).enabled && c.gameObject.activeInHierarchy)
					foreach (Component s in c.gameObject.components.ToArray())
						if (Runs(s))
							Scripts.Call((MonoBehaviour)s, "OnPreCull");
			EndFrame();
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime)
				Step();
		}

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void PressKey(KeyCode key) { Input.pending.Add(key); }

		public static void Focus(bool focused)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).awoken && c.gameObject.activeInHierarchy)
					Scripts.Call((MonoBehaviour)c, "OnApplicationFocus", focused, true);
		}

		public static void Record(string line)
		{
			Records.Add(line);
			Console.Out.WriteLine(line);
		}

		// Runs at the start of the next frame.
		public static void Later(Action action) { later.Add(action); }

		static bool Runs(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			return b != null && !b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Each(string message)
		{
			foreach (Component c in components.ToArray())
				if (Runs(c))
					Scripts.Call((MonoBehaviour)c, message);
		}

		// Start, once, for every awake, enabled script on an active object; those it wakes follow.
		static void RunStarts()
		{
			for (bool any = true; any;) {
				any = false;
				foreach (Component c in components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.destroyed && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) {
						b.started = any = true;
						Scripts.Call(b, "Start");
					}
				}
			}
		}

		// An object became active: Awake for its scripts; it went inactive: its coroutines stop.
		internal static void ActivityChanged(GameObject g, bool wasActive)
		{
			bool now = g.activeInHierarchy;
			if (!wasActive && now && !building)
				AwakeAll(g);
			else if (wasActive && !now)
				foreach (Coroutine c in coroutines)
					if (c.owner.transform.IsUnder(g.transform))
						c.done = true;
		}

		static void AwakeAll(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && g.activeInHierarchy)
					Scripts.Awake((MonoBehaviour)c);
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					AwakeAll(child.gameObject);
		}

		static void DestroyNow(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in g.components)
				c.destroyed = true;
			g.destroyed = true;
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
		}

		static void Sweep()
		{
			Objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
			foreach (Coroutine c in coroutines)
				c.done |= c.owner.destroyed;
			coroutines.RemoveAll(c => c.done);
		}

		// Destroys, then a pending scene load; what its Awake destroys goes before any Start.
		static void EndFrame()
		{
			DestroyQueued();
			KeyValuePair<int, bool>[] todo = loads.ToArray();
			loads.Clear();
			foreach (KeyValuePair<int, bool> load in todo)
				Load(load.Key, load.Value);
			DestroyQueued();
		}

		static void DestroyQueued()
		{
			while (destroyQueue.Count > 0) {
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue) {
					if (o is GameObject)
						DestroyNow((GameObject)o);
					else if (o is Component) {
						((Component)o).gameObject.components.Remove((Component)o);
						o.destroyed = true;
					}
					else
						o.destroyed = true;
				}
			}
			Sweep();
		}

		internal static void QueueLoad(int index, string name, bool additive)
		{
			if (name != null)
				index = Array.IndexOf(scenes, name);
			if (index < 0 || index >= scenes.Length) {
				Debug.LogError("Level '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive)
				loads.Clear();
			loads.Add(new KeyValuePair<int, bool>(index, additive));
		}

		// Builds the scene, then Awake for its active scripts in creation order.
		static void Load(int index, bool additive)
		{
			string name = scenes[index];
			if (!additive) {
				foreach (GameObject g in Objects.ToArray())
					if (!g.destroyed && g.transform.parent == null && !g.persistent)
						DestroyNow(g);
				Sweep();
				Time.timeSinceLevelLoad = 0;
				Application.loadedLevel = index;
				Application.loadedLevelName = name;
			}
			building = true;
			try {
				builder(name);
			}
			finally {
				building = false;
			}
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && c.gameObject.activeInHierarchy)
					Scripts.Awake((MonoBehaviour)c);
		}
	}
}
