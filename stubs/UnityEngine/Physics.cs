// Stand-in of the Unity engine (not Unity's code): colliders, rigidbodies and a plain physics step.
// Colliders touch when their world axis-aligned bounds overlap; there is no gravity or push-back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum RigidbodyConstraints { None = 0 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		internal abstract void WorldBounds (out Vector3 min, out Vector3 max);

		internal bool Live () {
			return !destroyed && enabled && !gameObject.isAsset && gameObject.activeInHierarchy;
		}

		internal bool HasBody () {
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<Rigidbody> () != null) return true;
			return false;
		}

		protected void BoxBounds (Vector3 center, Vector3 size, out Vector3 min, out Vector3 max) {
			min = new Vector3 (float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3 (float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++) {
				var corner = new Vector3 ((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
				Vector3 p = transform.TransformPoint (center + Vector3.Scale (corner, size));
				min = new Vector3 (Mathf.Min (min.x, p.x), Mathf.Min (min.y, p.y), Mathf.Min (min.z, p.z));
				max = new Vector3 (Mathf.Max (max.x, p.x), Mathf.Max (max.y, p.y), Mathf.Max (max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void WorldBounds (out Vector3 min, out Vector3 max) { BoxBounds (center, size, out min, out max); }
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;

		internal override void WorldBounds (out Vector3 min, out Vector3 max) {
			Vector3 c = transform.TransformPoint (center);
			Vector3 s = transform.lossyScale;
			float r = radius * Mathf.Max (Mathf.Abs (s.x), Mathf.Max (Mathf.Abs (s.y), Mathf.Abs (s.z)));
			min = c - new Vector3 (r, r, r);
			max = c + new Vector3 (r, r, r);
		}
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		static List<Collider> LiveColliders () {
			return Engine.objects.ToList ().SelectMany (o => o.GetComponents<Collider> ()).Where (c => c.Live ()).ToList ();
		}

		static bool Overlap (Collider a, Collider b) {
			a.WorldBounds (out Vector3 amin, out Vector3 amax);
			b.WorldBounds (out Vector3 bmin, out Vector3 bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		internal static void MoveBodies () {
			foreach (GameObject go in Engine.objects.ToList ()) {
				Rigidbody body = go.GetComponent<Rigidbody> ();
				// Only velocity moves a body here: useGravity and constraints are never read and
				// nothing pushes bodies apart, whereas Unity pulls a body with useGravity down and
				// stops it at solid colliders.
				if (body != null && !body.isKinematic && go.activeInHierarchy) go.transform.position += body.velocity * Time.deltaTime;
			}
		}

		/// <summary>Sends trigger and collision enter, stay and exit to the scripts of both objects.</summary>
		internal static void Contacts () {
			List<Collider> colliders = LiveColliders ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (!a.HasBody () && !b.HasBody ()) || !Overlap (a, b)) continue;
					now.Add ((a, b));
					Send (a, b, touching.Contains ((a, b)) ? "Stay" : "Enter");
				}
			foreach (var pair in touching)
				if (!now.Contains (pair) && pair.Item1.Live () && pair.Item2.Live ()) Send (pair.Item1, pair.Item2, "Exit");
			touching = now;
		}

		static void Send (Collider a, Collider b, string phase) {
			bool trigger = a.isTrigger || b.isTrigger;
			Deliver (a, b, trigger, phase);
			Deliver (b, a, trigger, phase);
		}

		static void Deliver (Collider self, Collider other, bool trigger, string phase) {
			foreach (MonoBehaviour script in self.gameObject.GetComponents<MonoBehaviour> ()) {
				if (trigger) Engine.Message (script, "OnTrigger" + phase, other);
				else Engine.Message (script, "OnCollision" + phase, new Collision { collider = other });
			}
		}

		/// <summary>The nearest solid (non-trigger) collider that the ray meets, outside those it starts in.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			bool found = false;
			foreach (Collider c in LiveColliders ()) {
				// Triggers are always skipped here; Unity's Raycast also hits triggers unless
				// queriesHitTriggers is off or a QueryTriggerInteraction excludes them.
				if (c.isTrigger) continue;
				// A sphere is tested by its bounding box, so a ray through a box corner hits here
				// where Unity, which meets the real sphere, misses.
				c.WorldBounds (out Vector3 min, out Vector3 max);
				if (!Slab (ray, min, max, out float distance, out Vector3 normal) || distance > maxDistance) continue;
				if (found && distance >= hitInfo.distance) continue;
				found = true;
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, normal = normal, distance = distance, collider = c };
			}
			return found;
		}

		static bool Slab (Ray ray, Vector3 min, Vector3 max, out float enter, out Vector3 normal) {
			enter = float.MinValue;
			float exit = float.MaxValue;
			normal = Vector3.zero;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			for (int axis = 0; axis < 3; axis++) {
				if (Mathf.Abs (d[axis]) < 1e-8f) {
					if (o[axis] < lo[axis] || o[axis] > hi[axis]) return false;
					continue;
				}
				float t1 = (lo[axis] - o[axis]) / d[axis];
				float t2 = (hi[axis] - o[axis]) / d[axis];
				float near = Mathf.Min (t1, t2);
				if (near > enter) {
					enter = near;
					float sign = d[axis] > 0 ? -1f : 1f;
					normal = new Vector3 (axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
				}
				exit = Mathf.Min (exit, Mathf.Max (t1, t2));
			}
			return enter > 0 && enter <= exit;
		}

		internal static void Reset () { touching.Clear (); }
	}
}
