// Stand-in of the Unity engine (not Unity's code): the transform hierarchy. World values follow the
// parents' position, rotation and scale; Translate and Rotate work in local space.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public void SetParent (Transform newParent, bool worldPositionStays) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3 (scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 point) {
			// Scale and rotation are combined as world totals, so under a rotated parent with
			// unequal scale axes a point lands elsewhere than in Unity, which applies each level's
			// scale and then its rotation in turn.
			return position + rotation * Vector3.Scale (lossyScale, point);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 local = Quaternion.Inverse (rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3 (local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public void Translate (Vector3 translation) { position += rotation * translation; }

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }

		public void LookAt (Vector3 worldPosition) {
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation (dir);
		}

		public void DetachChildren () {
			foreach (Transform child in children.ToArray ()) child.parent = null;
		}

		/// <summary>Finds a child by name or path ("A/B"), active or not.</summary>
		public Transform Find (string path) {
			Transform current = this;
			foreach (string part in path.Split ('/')) {
				Transform next = null;
				foreach (Transform child in current.children)
					if (!child.destroyed && child.name == part) { next = child; break; }
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild (string path) { return Find (path); }
	}
}
