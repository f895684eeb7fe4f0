// Stand-in for the Unity engine's physics, only as far as the game's scripts need it: rigidbodies
// move by their velocity, box colliders overlap and send trigger, collision and particle messages.
// No gravity, no forces from wheels, no contact response.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		internal bool sleeping;
		internal Vector3 force;

		// Stops motion until WakeUp; the velocity is kept.
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }

		// Applied in the next fixed step as force * dt (a mass of 1).
		public void AddForce(Vector3 f)
		{
			force += f;
			sleeping = false;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// The first Rigidbody on its object or above it.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.gameObject.rigidbody;
					if (r != null)
						return r;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		// The axis-aligned box around the turned box at the transform's world place.
		public override Bounds bounds
		{
			get
			{
				Quaternion q = transform.rotation;
				Vector3 h = size * 0.5f, r = q * Vector3.right, u = q * Vector3.up, f = q * Vector3.forward;
				Vector3 e = new Vector3(
					Mathf.Abs(r.x) * h.x + Mathf.Abs(u.x) * h.y + Mathf.Abs(f.x) * h.z,
					Mathf.Abs(r.y) * h.x + Mathf.Abs(u.y) * h.y + Mathf.Abs(f.y) * h.z,
					Mathf.Abs(r.z) * h.x + Mathf.Abs(u.z) * h.y + Mathf.Abs(f.z) * h.z);
				return new Bounds(transform.TransformPoint(center), e * 2);
			}
		}
	}

	// Never overlaps anything; its torques do not move the body. It turns at the speed of its body
	// along its heading: revolutions a minute of a wheel of this radius, negative backwards.
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;

		public float rpm
		{
			get
			{
				Rigidbody body = attachedRigidbody;
				if (body == null || body.sleeping)
					return 0;
				return Vector3.Dot(body.velocity, transform.forward) / (2 * Mathf.PI * radius) * 60;
			}
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ParticleSystem : Component
	{
		public float startDelay;
		public float startLifetime = 5;
		public bool isPlaying { get; private set; }
		internal readonly Dictionary<GameObject, int> hits = new Dictionary<GameObject, int>();

		public struct CollisionEvent { }

		public void Play() { isPlaying = true; }

		// How many hits this system had with that object in the last fixed step.
		public int GetCollisionEvents(GameObject go, CollisionEvent[] collisionEvents)
		{
			int n;
			hits.TryGetValue(go, out n);
			return Mathf.Min(n, collisionEvents.Length);
		}
	}

	// Plain state.
	public class ParticleEmitter : Component
	{
		public float maxEmission;
		public bool emit;
		public Vector3 localVelocity;
	}

	public static class Physics
	{
		static readonly HashSet<int> ignored = new HashSet<int>();
		static Dictionary<(BoxCollider, BoxCollider), bool> touching = new Dictionary<(BoxCollider, BoxCollider), bool>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			int key = Mathf.Min(layer1, layer2) * 32 + Mathf.Max(layer1, layer2);
			if (ignore)
				ignored.Add(key);
			else
				ignored.Remove(key);
		}

		static bool Ignored(int layer1, int layer2)
		{
			return ignored.Contains(Mathf.Min(layer1, layer2) * 32 + Mathf.Max(layer1, layer2));
		}

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		static bool Live(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

		// Colliders on one body or object, or on ignored layers, never meet; one of them needs a body.
		static bool CanMeet(BoxCollider a, BoxCollider b)
		{
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			return a.gameObject != b.gameObject && (ra != null || rb != null) && ra != rb
				&& !Ignored(a.gameObject.layer, b.gameObject.layer);
		}

		// To the collider's object and, when it is another, to its rigidbody's object.
		static void Tell(Collider c, string message, object value)
		{
			Scripts.Send(c.gameObject, message, value, true, false);
			Rigidbody r = c.attachedRigidbody;
			if (r != null && r.gameObject != c.gameObject)
				Scripts.Send(r.gameObject, message, value, true, false);
		}

		// One fixed step: bodies move, then overlaps send their messages.
		internal static void Step(float dt)
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			List<ParticleSystem> systems = new List<ParticleSystem>();
			foreach (Component c in EngineHost.components.ToArray()) {
				if (!Live(c))
					continue;
				Rigidbody body = c as Rigidbody;
				if (body != null) {
					body.velocity += body.force * dt;
					body.force = Vector3.zero;
					if (!body.sleeping)
						body.transform.position += body.velocity * dt;
				}
				if (c is BoxCollider && ((BoxCollider)c).enabled)
					boxes.Add((BoxCollider)c);
				if (c is ParticleSystem)
					systems.Add((ParticleSystem)c);
			}
			Bounds[] bounds = boxes.ConvertAll(b => b.bounds).ToArray();
			Dictionary<(BoxCollider, BoxCollider), bool> now = new Dictionary<(BoxCollider, BoxCollider), bool>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if (!bounds[i].Intersects(bounds[j]) || !CanMeet(a, b))
						continue;
					bool trigger = a.isTrigger || b.isTrigger, first = !touching.ContainsKey((a, b));
					now[(a, b)] = trigger;
					if (trigger) {
						if (first) {
							Tell(a, "OnTriggerEnter", b);
							Tell(b, "OnTriggerEnter", a);
						}
						Tell(a, "OnTriggerStay", b);
						Tell(b, "OnTriggerStay", a);
					}
					else if (first) {
						Tell(a, "OnCollisionEnter", new Collision { collider = b });
						Tell(b, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach (KeyValuePair<(BoxCollider, BoxCollider), bool> pair in touching) {
				BoxCollider a = pair.Key.Item1, b = pair.Key.Item2;
				if (pair.Value && !now.ContainsKey(pair.Key) && Live(a) && Live(b) && a.enabled && b.enabled) {
					Tell(a, "OnTriggerExit", b);
					Tell(b, "OnTriggerExit", a);
				}
			}
			touching = now;
			Particles(systems, boxes, bounds);
		}

		// A playing system whose object's box overlaps another solid box hits that box's objects.
		static void Particles(List<ParticleSystem> systems, List<BoxCollider> boxes, Bounds[] bounds)
		{
			foreach (ParticleSystem ps in systems) {
				ps.hits.Clear();
				if (!ps.isPlaying)
					continue;
				List<Collider> hit = new List<Collider>();
				for (int i = 0; i < boxes.Count; i++) {
					if (boxes[i].gameObject != ps.gameObject)
						continue;
					for (int j = 0; j < boxes.Count; j++) {
						BoxCollider other = boxes[j];
						if (other.gameObject == ps.gameObject || other.isTrigger || !bounds[i].Intersects(bounds[j])
							|| Ignored(ps.gameObject.layer, other.gameObject.layer))
							continue;
						hit.Add(other);
						Rigidbody r = other.attachedRigidbody;
						foreach (GameObject g in new[] { other.gameObject, r != null && r.gameObject != other.gameObject ? r.gameObject : null })
							if (g != null) {
								int n;
								ps.hits.TryGetValue(g, out n);
								ps.hits[g] = n + 1;
							}
					}
				}
				foreach (Collider other in hit)
					Tell(other, "OnParticleCollision", ps.gameObject);
			}
		}
	}
}
