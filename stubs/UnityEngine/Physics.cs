// Stand-in for Unity's physics (UnityEngine): rigidbodies moved by their velocity, box colliders
// that ignore rotation, raycasts, and the trigger and collision messages. Gravity, and no
// collision response but for the ground: a falling body stops on a solid static box.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public bool isKinematic { get; set; }
		public Vector3 centerOfMass { get; set; }
		public bool freezeRotation { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		internal virtual (Vector3 min, Vector3 max) Bounds => (transform.position, transform.position);
		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}

	/// <summary>A world box at the object's position plus center, of the given size; rotation is ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override (Vector3 min, Vector3 max) Bounds
		{
			get
			{
				Vector3 c = transform.position + center, h = size * 0.5f;
				return (c - h, c + h);
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider.transform;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			if (a == null || b == null) return;
			ignored.Add((a, b));
			ignored.Add((b, a));
		}

		internal static void Reset() { ignored.Clear(); touching.Clear(); }

		internal static void Forget(GameObject go)
		{
			ignored.RemoveWhere(p => p.Item1.gameObject == go || p.Item2.gameObject == go);
		}

		static List<Collider> Live() => Scene.objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		/// <summary>The nearest box the ray enters within maxDistance; a box the ray starts inside is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Live())
			{
				var (min, max) = c.Bounds;
				float enter = float.MinValue, exit = float.MaxValue;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (Math.Abs(v) < 1e-7f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (miss || enter > exit || enter <= 0 || enter > maxDistance || enter >= best) continue;
				best = enter;
				hitInfo = new RaycastHit { collider = c, point = origin + d * enter, distance = enter };
			}
			return best != float.MaxValue;
		}

		static bool Overlap(Collider a, Collider b)
		{
			var (amin, amax) = a.Bounds;
			var (bmin, bmax) = b.Bounds;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		/// <summary>One physics step: pull the bodies down, move them, then send the trigger and collision messages.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Scene.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (rb.isKinematic || rb.destroyed) continue;
				// Every non-kinematic body falls unless FreezePositionY is set. The stub has no
				// useGravity switch, while in Unity turning useGravity off also stops the fall.
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) == 0) rb.velocity += new Vector3(0, -9.81f * dt, 0);
				Vector3 v = rb.velocity * dt;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
				if (v.y < 0) v.y = Land(rb, v.y);
				rb.transform.position += v;
			}
			List<Collider> live = Live();
			var now = new HashSet<(Collider, Collider)>();
			var messages = new List<Action>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Any attached rigidbody counts here, kinematic ones included. So a kinematic
					// body meeting a static solid box, or another kinematic body, gets
					// OnCollisionEnter, which Unity does not send for those pairs.
					if ((ra == null && rb == null) || ra == rb || ignored.Contains((a, b)) || !Overlap(a, b)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (touching.Contains((a, b)))
					{
						if (trigger) messages.Add(() => Tell(a, b, "OnTriggerStay", true));
					}
					else if (trigger) messages.Add(() => Tell(a, b, "OnTriggerEnter", true));
					else messages.Add(() => Tell(a, b, "OnCollisionEnter", false));
				}
			foreach (var pair in touching)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger))
				{
					var (a, b) = pair;
					messages.Add(() => Tell(a, b, "OnTriggerExit", true));
				}
			touching.Clear();
			touching.UnionWith(now);
			foreach (Action m in messages) m();
		}

		/// <summary>
		/// The ground: a body's solid box that would sink into the top of a solid box without a
		/// rigidbody stops on it, and its fall speed is lost.
		/// </summary>
		static float Land(Rigidbody rb, float dy)
		{
			foreach (Collider own in rb.gameObject.components.OfType<Collider>().Where(c => c.enabled && !c.isTrigger && !c.destroyed).ToList())
			{
				var (min, max) = own.Bounds;
				foreach (Collider ground in Live())
				{
					if (ground.isTrigger || ground.attachedRigidbody != null || ignored.Contains((own, ground))) continue;
					var (gmin, gmax) = ground.Bounds;
					if (min.x < gmax.x && gmin.x < max.x && min.z < gmax.z && gmin.z < max.z && min.y >= gmax.y - 1e-4f && min.y + dy < gmax.y)
					{
						dy = gmax.y - min.y;
						rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
					}
				}
			}
			return dy;
		}

		static void Tell(Collider a, Collider b, string message, bool trigger)
		{
			Send(a, b, message, trigger);
			Send(b, a, message, trigger);
		}

		/// <summary>To the collider's object, and to its rigidbody's object where that is another one.</summary>
		static void Send(Collider self, Collider other, string message, bool trigger)
		{
			if (self.destroyed || other.destroyed) return;
			object arg = trigger ? other : new Collision { collider = other };
			GameObject go = self.gameObject;
			Scene.SendMessage(go, message, true, arg, false);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != go) Scene.SendMessage(rb.gameObject, message, true, arg, false);
		}
	}
}
