// Stand-in for Unity's physics, plain: a Rigidbody moves by its velocity (no gravity), WheelColliders drive and
// brake it, box Colliders send trigger and collision messages where they overlap, and Physics.Raycast finds boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity, angularVelocity;
		/// <summary>
		/// The velocity changes at once, inside the call. Unity instead applies forces during its
		/// next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass * Time.deltaTime;
	}

	/// <summary>A box of the given size around its object's position; rotation is ignored.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal bool Holds(Vector3 p)
		{
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) < size.x / 2 && Math.Abs(p.y - c.y) < size.y / 2 && Math.Abs(p.z - c.z) < size.z / 2;
		}
	}

	/// <summary>Pushes its rigidbody along the wheel's forward by motorTorque / radius / mass per second; brakeTorque slows it.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float motorTorque, brakeTorque;
		public float rpm { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		internal static readonly HashSet<(GameObject, GameObject, bool)> contacts = new HashSet<(GameObject, GameObject, bool)>();

		internal static void Step()
		{
			float dt = Time.deltaTime;
			ILookup<Rigidbody, WheelCollider> wheels = Engine.Live<WheelCollider>().ToLookup(w => w.attachedRigidbody);
			foreach (Rigidbody body in Engine.Live<Rigidbody>())
			{
				IEnumerable<WheelCollider> own = wheels[body];
				foreach (WheelCollider w in own) body.velocity += w.transform.forward * (w.motorTorque / w.radius / body.mass * dt);
				float brake = own.Sum(w => w.brakeTorque / w.radius / body.mass) * dt, speed = body.velocity.magnitude;
				body.velocity = speed > brake ? body.velocity * ((speed - brake) / speed) : Vector3.zero;
				body.transform.position += body.velocity * dt;
				foreach (WheelCollider w in own) w.rpm = Vector3.Dot(body.velocity, w.transform.forward) / (2 * (float)Math.PI * w.radius) * 60;
			}

			var now = new HashSet<(GameObject, GameObject, bool)>();
			List<Collider> boxes = Engine.Live<Collider>().Where(c => !(c is WheelCollider)).ToList();
			List<bool> moving = boxes.Select(c => (bool)c.attachedRigidbody).ToList();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					if (a.gameObject == b.gameObject || (!moving[i] && !moving[j])) continue;
					Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) / 2;
					if (Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z)
						now.Add((a.gameObject, b.gameObject, a.isTrigger || b.isTrigger));
				}
			// One message a pair of objects and kind, however many of their boxes overlap.
			foreach (var (a, b, trigger) in now.ToList())
			{
				if (!a || !b) continue;
				// Only Enter and Stay are sent. When a pair stops overlapping, no OnTriggerExit or
				// OnCollisionExit follows, unlike Unity.
				string when = contacts.Contains((a, b, trigger)) ? "Stay" : "Enter";
				if (trigger)
				{
					Engine.Message(a, "OnTrigger" + when, b.GetComponent<Collider>(), true);
					Engine.Message(b, "OnTrigger" + when, a.GetComponent<Collider>(), true);
				}
				else
				{
					Engine.Message(a, "OnCollision" + when, new Collision { gameObject = b }, true);
					Engine.Message(b, "OnCollision" + when, new Collision { gameObject = a }, true);
				}
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		/// <summary>The nearest solid box along the ray that does not hold its origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			// Trigger colliders are skipped here, whereas Unity's Raycast hits triggers by
			// default.
			foreach (Collider c in Engine.Live<Collider>().Where(c => !c.isTrigger && !(c is WheelCollider) && !c.Holds(origin)))
			{
				Vector3 min = c.transform.position - c.size / 2, max = c.transform.position + c.size / 2;
				float near = 0, far = best;
				bool miss = false;
				foreach (var (o, d, lo, hi) in new[] { (origin.x, dir.x, min.x, max.x), (origin.y, dir.y, min.y, max.y), (origin.z, dir.z, min.z, max.z) })
				{
					if (Math.Abs(d) < 1e-6f) { miss |= o <= lo || o >= hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (miss || near > far) continue;
				best = near;
				hit = new RaycastHit { distance = near, collider = c };
			}
			return hit.collider != null;
		}
	}
}
