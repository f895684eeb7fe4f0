// Stand-in for the Unity engine's MonoBehaviour and coroutines: script methods are found by name,
// public or not, as the engine does, and a method returning IEnumerator runs as a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the routine at once up to its first yield.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, routine = routine };
			EngineHost.coroutines.Add(c);
			Scripts.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) { return Scripts.StartNamed(this, methodName); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal float until = -1;
		internal Coroutine wait;
		internal bool waiting;
	}

	// Calls into the game's scripts. An exception in a script is logged and the frame goes on.
	internal static class Scripts
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		// The methods of that name on the script's class and its bases, most derived first.
		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (!cache.TryGetValue((type, name), out found)) {
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(Any))
						if (m.Name == name && !m.IsGenericMethodDefinition)
							list.Add(m);
				cache[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		// A method without parameters is called too when a value is given.
		static MethodInfo Pick(MonoBehaviour b, string name, object value, bool hasValue, out object[] args)
		{
			MethodInfo pick = null;
			args = null;
			foreach (MethodInfo m in Methods(b.GetType(), name)) {
				ParameterInfo[] ps = m.GetParameters();
				if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) {
					args = new object[] { value };
					return m;
				}
				if (ps.Length == 0 && pick == null)
					pick = m;
			}
			return pick;
		}

		internal static object Invoke(MethodInfo m, MonoBehaviour b, object[] args)
		{
			try {
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		// Returns whether the script had such a method.
		internal static bool Call(MonoBehaviour b, string name, object value = null, bool hasValue = false)
		{
			object[] args;
			MethodInfo m = Pick(b, name, value, hasValue, out args);
			if (m == null)
				return false;
			IEnumerator routine = Invoke(m, b, args) as IEnumerator;
			if (routine != null)
				b.StartCoroutine(routine);
			return true;
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken)
				return;
			b.awoken = true;
			Call(b, "Awake");
		}

		// To every script on an active object that has the method.
		internal static bool Send(GameObject g, string name, object value, bool hasValue, bool require)
		{
			bool any = false;
			if (g.activeInHierarchy)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed)
						any |= Call((MonoBehaviour)c, name, value, hasValue);
			if (!any && require)
				Debug.LogError("SendMessage " + name + " has no receiver!");
			return any;
		}

		internal static Coroutine StartNamed(MonoBehaviour b, string name)
		{
			object[] args;
			MethodInfo m = Pick(b, name, null, false, out args);
			IEnumerator routine = m == null ? null : Invoke(m, b, args) as IEnumerator;
			if (routine == null) {
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			return b.StartCoroutine(routine);
		}

		// Runs the routine up to its next yield and notes what it waits for.
		internal static void Advance(Coroutine c)
		{
			try {
				if (!c.routine.MoveNext()) {
					c.done = true;
					return;
				}
			}
			catch (Exception e) {
				Debug.LogException(e);
				c.done = true;
				return;
			}
			object y = c.routine.Current;
			c.frame = Time.frameCount;
			c.until = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : -1;
			c.wait = y as Coroutine;
			if (y is IEnumerator)
				c.wait = c.owner.StartCoroutine((IEnumerator)y);
			c.waiting = c.wait != null;
		}

		internal static bool Ready(Coroutine c)
		{
			if (c.frame >= Time.frameCount)
				return false;
			if (c.waiting)
				return c.wait.done;
			return c.until < 0 || Time.time >= c.until;
		}
	}
}
