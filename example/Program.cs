// The start: plays the Unity engine's part for a player. It builds the scenes in code (Scenes.cs), reads
// touches, keys and clicks from standard input, runs the frames, sends the player's animation events
// and prints the screen as text.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for the Unity player: the constructor sets up the engine and loads a scene, then each
/// Run call takes one text command and returns everything appended to output since the previous
/// call.
/// </summary>
public class Host {
	/// <summary>
	/// ShowObject lists only the names here whose animator bool is true; a name that was never set
	/// reads false.
	/// </summary>
	public static readonly string[] animatorBools = { "isIdleOnly", "isWalkingOnly", "isHoldingGunIdle", "isHoldingGunWalking", "isMeleeHitting", "isThrowing", "OpenScroll" };
	/// <summary>
	/// The static sceneLoaded handler has no instance of its own, so it writes its lines to the
	/// most recently constructed Host.
	/// </summary>
	static Host current;
	readonly StringBuilder output = new StringBuilder ();
	/// <summary>
	/// Counts the consecutive frames with isMeleeHitting true; a frame with it false sets the count
	/// back to zero.
	/// </summary>
	int swingFrames;
	int throwFrames;

	/// <summary>
	/// Subscribing in the static constructor adds the handler once per process, however many Hosts
	/// are built; the scene is built before its "loaded" line is written.
	/// </summary>
	static Host () {
		SceneManager.sceneLoaded += scene => {
			Scenes.Build (scene.name);
			current.output.AppendLine ("-- scene " + scene.name + " loaded");
		};
	}

	public Host (string scene = "MainMenu", string dataPath = null) {
		// Must be set before LoadScene below, because the sceneLoaded handler writes through
		// current.output.
		current = this;
		Engine.Reset ();
		if (dataPath != null) Application.persistentDataPath = dataPath;
		Directory.CreateDirectory (Application.persistentDataPath);
		// The persistent managers exist before the first scene loads.
		Scenes.CreatePersistent ();
		Scenes.RegisterPrefabs ();
		SceneManager.LoadScene (scene);
	}

	/// <summary>Runs one command line and returns what it printed.</summary>
	public string Run (string line) {
		// Extra spaces are dropped, so words split cleanly; a missing argument makes the indexing
		// below throw out of Run.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words[0]) {
		case "frames":
			Frames (int.Parse (words[1]));
			break;
		case "touch":
			// Each touch takes three words (x y phase), and the finger id is its order: "touch 120
			// 120 began 680 120 moved" gives fingers 0 and 1; leftover words past a full triple
			// are ignored; the phase is matched case-insensitively.
			Input.SetTouches (Enumerable.Range (0, (words.Length - 1) / 3).Select (i => new Touch {
				fingerId = i,
				position = new Vector2 (float.Parse (words[1 + 3 * i]), float.Parse (words[2 + 3 * i])),
				phase = Enum.Parse<TouchPhase> (words[3 + 3 * i], true)
			}).ToArray ());
			break;
		case "key":
			Input.PressKey (Enum.Parse<KeyCode> (words[1], true));
			break;
		case "click":
			// Find only returns active objects, so a hidden object reports as missing here;
			// words[2] is the message sent to it.
			GameObject target = GameObject.Find (words[1]);
			if (target == null) output.AppendLine ("no active object " + words[1]);
			else Engine.Send (target, words[2]);
			break;
		case "load":
			SceneManager.LoadScene (words[1]);
			break;
		case "show":
			// The rest of the line is rejoined so that names with spaces, such as "Main Camera",
			// work.
			if (words.Length > 1) ShowObject (string.Join (" ", words.Skip (1)));
			else ShowScreen ();
			break;
		default:
			output.AppendLine ("unknown command " + words[0]);
			break;
		}
		// This includes lines written during the constructor, so the first Run also returns the
		// first scene's "loaded" line.
		string text = output.ToString ();
		output.Clear ();
		return text;
	}

	void Frames (int count) {
		// Stops before the requested count once the game quits, so the quit line is printed only
		// once.
		for (int i = 0; i < count && !Application.hasQuit; i++) {
			Engine.Frame ();
			AnimationEvents ();
			if (Application.hasQuit) output.AppendLine ("-- the game quit");
		}
	}

	/// <summary>The player's animation clips are blank, so their events are sent here.</summary>
	void AnimationEvents () {
		GameObject player = GameObject.FindWithTag ("Player");
		Animator animator = player == null ? null : player.GetComponent<Animator> ();
		if (animator == null) return;
		swingFrames = animator.GetBool ("isMeleeHitting") ? swingFrames + 1 : 0;
		// Sends EnableStrike on the 30th, 60th, 90th... frame of a held swing.
		if (swingFrames > 0 && swingFrames % 30 == 0) Engine.Send (player, "EnableStrike");
		throwFrames = animator.GetBool ("isThrowing") ? throwFrames + 1 : 0;
		if (throwFrames == 1) Engine.Send (player, "HoldMelee");
		// On frame 31 ReleaseHoldWeapon is sent and the count is reset, so if isThrowing stays
		// true, the next frame counts 1 again and sends HoldMelee again.
		if (throwFrames == 31) {
			Engine.Send (player, "ReleaseHoldWeapon");
			throwFrames = 0;
		}
	}

	void ShowScreen () {
		output.AppendLine ("scene " + SceneManager.GetActiveScene ().name + ", time scale " + Time.timeScale + ", frame " + Time.frameCount);
		// Disabled Text components are left out, and newlines become " / " so that each text stays
		// on one line.
		foreach (Text text in Live<Text> ()) output.AppendLine ("  " + text.name + ": " + text.text.Replace ("\n", " / "));
		output.AppendLine ("  images: " + string.Join (", ", Live<Image> ().Select (image => image.name)));
	}

	static T[] Live<T> () where T : Behaviour {
		return UnityEngine.Object.FindObjectsOfType<T> ().Where (c => c.enabled).ToArray ();
	}

	void ShowObject (string name) {
		GameObject go = GameObject.Find (name);
		if (go == null) {
			output.AppendLine (name + ": not active");
			return;
		}
		Transform t = go.transform;
		output.AppendLine (name + ": active, position " + t.position + ", rotation " + t.eulerAngles);
		Text text = go.GetComponent<Text> ();
		TextMesh mesh = go.GetComponent<TextMesh> ();
		if (text != null) output.AppendLine ("  text: " + text.text + (text.enabled ? "" : " (hidden)") + ", colour " + text.color);
		if (mesh != null) output.AppendLine ("  text: " + mesh.text);
		Camera cam = go.GetComponent<Camera> ();
		if (cam != null) output.AppendLine ("  camera: field of view " + cam.fieldOfView);
		Light light = go.GetComponent<Light> ();
		if (light != null) output.AppendLine ("  light: intensity " + light.intensity);
		ParticleSystem particles = go.GetComponent<ParticleSystem> ();
		if (particles != null) output.AppendLine ("  particles: " + (particles.isPlaying ? "playing" : "stopped"));
		Collider[] colliders = go.GetComponents<Collider> ();
		if (colliders.Length > 0) output.AppendLine ("  colliders: " + string.Join (", ", colliders.Select (c => (c.isTrigger ? "trigger " : "solid ") + (c.enabled ? "on" : "off"))));
		Renderer[] renderers = go.GetComponentsInChildren<Renderer> ();
		// Covers the object and all of its children, and names only the disabled renderers.
		string hidden = string.Join (", ", renderers.Where (r => !r.enabled).Select (r => r.name));
		if (renderers.Length > 0) output.AppendLine ("  renderers hidden: " + (hidden == "" ? "none" : hidden));
		Animator animator = go.GetComponent<Animator> ();
		if (animator != null) output.AppendLine ("  animator: " + string.Join (", ", animatorBools.Where (animator.GetBool)));
		var playing = go.GetComponentsInChildren<AudioSource> ().Where (s => s.isPlaying).Select (s => s.name).ToArray ();
		if (playing.Length > 0) output.AppendLine ("  playing: " + string.Join (", ", playing));
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ()) {
			// DeclaredOnly prints only the public fields declared on the script's own class, not
			// inherited ones.
			var fields = script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
				.Select (f => f.Name + "=" + Describe (f.GetValue (script)));
			output.AppendLine ("  " + script.GetType ().Name + ": " + string.Join (", ", fields));
		}
	}

	static string Describe (object value) {
		// This test comes first because Unity's overloaded == makes a destroyed object print
		// "null".
		if (value is UnityEngine.Object o) return o == null ? "null" : o.name;
		if (value is System.Collections.ICollection list) return list.Count + " items";
		return value == null ? "null" : value.ToString ();
	}
}

public static class Program {
	static void Main (string[] args) {
		// The first argument picks the start scene.
		var host = new Host (args.Length > 0 ? args[0] : "MainMenu");
		Console.Write (host.Run ("show"));
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) Console.Write (host.Run (line));
	}
}
