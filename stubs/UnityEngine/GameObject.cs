// Stand-in for the Unity engine's GameObject: name, tag, layer, activity, components, Find and
// SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;

		/// <summary>
		/// A plain field: any string is accepted in this stub, while Unity throws when a tag that
		/// is not defined in the project is assigned.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Unchecked in this stub, while Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			EngineHost.Objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.active)
						return false;
				return !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			EngineHost.ActivityChanged(this, was);
		}

		void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			EngineHost.components.Add(c);
		}

		// Awake runs at once on an active object, except while the host builds a scene.
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
				return transform;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy && !EngineHost.building)
				Scripts.Awake(b);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }
		public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }

		// Inactive objects are left out, as by Unity's default.
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}

		static void Collect(GameObject g, Type type, List<Component> found)
		{
			if (!g.activeInHierarchy)
				return;
			found.AddRange(g.components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in g.transform.children)
				Collect(child.gameObject, type, found);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// A name or a path "A/B" ("/A/B" from a root); active objects only.
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject g in EngineHost.Objects) {
				if (g.destroyed || g.name != parts[parts.Length - 1] || !g.activeInHierarchy)
					continue;
				Transform t = g.transform;
				int i = parts.Length - 2;
				for (; i >= 0 && t.parent != null && t.parent.name == parts[i]; i--)
					t = t.parent;
				if (i < 0 && (!name.StartsWith("/") || t.parent == null))
					return g;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return EngineHost.Objects.FindAll(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName) { Scripts.Send(this, methodName, null, false, true); }
		public void SendMessage(string methodName, object value) { Scripts.Send(this, methodName, value, true, true); }
		public void SendMessageUpwards(string methodName) { Upwards(methodName, null, false); }
		public void SendMessageUpwards(string methodName, object value) { Upwards(methodName, value, true); }

		void Upwards(string methodName, object value, bool hasValue)
		{
			bool any = false;
			for (Transform t = transform; t != null; t = t.parent)
				any |= Scripts.Send(t.gameObject, methodName, value, hasValue, false);
			if (!any)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
