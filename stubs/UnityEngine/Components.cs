// Stand-in of the Unity engine (not Unity's code): plain components that keep their state. Nothing is
// drawn or heard; the host prints what they hold.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}
	}

	public class Light : Behaviour {
		public float intensity = 1f;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Halo : Behaviour { }

	/// <summary>A screen texture placed at its viewport position, offset and sized by pixelInset.</summary>
	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			var rect = new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return rect.Contains (screenPosition);
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		internal override void OnCloned () { bools = new Dictionary<string, bool> (bools); }

		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool v) && v; }
	}

	public class ParticleSystem : Component {
		bool emitting = true;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public EmissionModule emission { get { return new EmissionModule { system = this }; } }

		public struct EmissionModule {
			internal ParticleSystem system;
			public bool enabled {
				get { return system.emitting; }
				set { system.emitting = value; }
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		/// <summary>Host: the alpha that the last CrossFadeAlpha fades to.</summary>
		public float crossFadeAlpha = 1f;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { crossFadeAlpha = alpha; }
	}
}
