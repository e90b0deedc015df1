// Stand-in of the Unity engine (not Unity's code): objects, game objects, components and behaviours,
// plainly, with only the members that the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return o != null; }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode () { return base.GetHashCode (); }

		public override string ToString () { return name; }

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }

		public static Object Instantiate (Object original) {
			// Only a GameObject can be copied in this stub, while Unity also takes a component and
			// returns the copy's component.
			GameObject source = original as GameObject;
			return Instantiate (original, source.transform.localPosition, source.transform.localRotation);
		}

		/// <summary>Copies the whole hierarchy at the scene root, with the components' field values.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject;
			var map = new Dictionary<object, object> ();
			GameObject clone = Engine.CloneTree (source, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.RemapReferences (map);
			return clone;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t) {
			if (obj == null) return;
			Engine.ScheduleDestroy (obj, t);
		}

		/// <summary>The components of type T on active objects, in creation order.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.Active ().SelectMany (o => o.GetComponents<T> ()).ToArray ();
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			// This stub keeps the root of a child object, while Unity applies this only to root
			// objects and warns for a child.
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool keepOnLoad;
		internal bool isAsset;
		public string tag = "Untagged";
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			var t = new Transform ();
			t.gameObject = this;
			components.Add (t);
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only the flag changes in this stub, while Unity also calls OnEnable or OnDisable on
			// the scripts.
			active = value;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		internal IEnumerable<Component> Live () { return components.Where (c => !c.destroyed); }

		public T GetComponent<T> () { return Live ().OfType<T> ().FirstOrDefault (); }

		public Component GetComponent (string type) { return Live ().FirstOrDefault (c => c.GetType ().Name == type); }

		public T[] GetComponents<T> () { return Live ().OfType<T> ().ToArray (); }

		public T[] GetComponentsInChildren<T> () {
			var found = new List<T> (GetComponents<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy) found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		/// <summary>Calls the named method on every script of this object.</summary>
		public void SendMessage (string methodName) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ()) Engine.Call (b, methodName);
		}

		internal static IEnumerable<GameObject> Active () {
			return Engine.objects.Where (o => !o.destroyed && o.activeInHierarchy).ToList ();
		}

		/// <summary>
		/// This stub matches the whole name only, while Unity reads a name containing '/' as a path
		/// through parents.
		/// </summary>
		public static GameObject Find (string name) { return Active ().FirstOrDefault (o => o.name == name); }

		/// <summary>
		/// A tag that is not defined gives null in this stub, while Unity throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Active ().FirstOrDefault (o => o.tag == tag); }

		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }

		public static GameObject[] FindGameObjectsWithTag (string tag) { return Active ().Where (o => o.tag == tag).ToArray (); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }

		/// <summary>Gives a copy its own state where a shallow copy would share it.</summary>
		internal virtual void OnCloned () { }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public sealed class Coroutine {
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool stopped;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine> ();
		internal List<Invocation> invokes = new List<Invocation> ();

		internal class Invocation {
			public string method;
			public float due;
			public float rate;
		}

		internal override void OnCloned () {
			started = false;
			coroutines = new List<Coroutine> ();
			invokes = new List<Invocation> ();
		}

		public static void print (object message) { Console.WriteLine (message); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			invokes.Add (new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke () { invokes.Clear (); }

		public void CancelInvoke (string methodName) { invokes.RemoveAll (i => i.method == methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) {
			var co = new Coroutine { routine = routine, methodName = Engine.RoutineName (routine) };
			coroutines.Add (co);
			Engine.Step (this, co);
			return co;
		}

		public Coroutine StartCoroutine (string methodName) {
			MethodInfo m = Engine.FindMethod (GetType (), methodName);
			return StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}

		public void StopCoroutine (string methodName) {
			foreach (Coroutine co in coroutines.Where (c => c.methodName == methodName).ToList ()) Stop (co);
		}

		public void StopCoroutine (IEnumerator routine) {
			foreach (Coroutine co in coroutines.Where (c => c.routine == routine).ToList ()) Stop (co);
		}

		public void StopAllCoroutines () {
			foreach (Coroutine co in coroutines.ToList ()) Stop (co);
		}

		void Stop (Coroutine co) {
			co.stopped = true;
			coroutines.Remove (co);
		}
	}
}
