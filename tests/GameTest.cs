using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the example's host at MainMenu with its own save folder.</summary>
public abstract class GameTest : IDisposable {
	protected Host host;
	protected readonly string dataPath = Path.Combine (Path.GetTempPath (), "zombie-test-" + Guid.NewGuid ().ToString ("N"));

	protected GameTest () {
		UnityPurchasing.PayForTests = false;
		Restart ();
	}

	/// <summary>A new start of the game, on the same save folder.</summary>
	protected void Restart () {
		host = new Host ("MainMenu", dataPath);
		Run ("frames 1");
	}

	/// <summary>No script of the game may throw while a test plays it.</summary>
	public void Dispose () {
		UnityPurchasing.PayForTests = false;
		Directory.Delete (dataPath, true);
		Assert.Empty (Engine.errors);
	}

	protected string Run (params string[] lines) { return string.Concat (lines.Select (host.Run)); }

	/// <summary>Runs one frame at a time until the condition holds, at most that many frames.</summary>
	protected void RunUntil (Func<bool> done, int frames) {
		for (int i = 0; i < frames && !done (); i++) Run ("frames 1");
	}

	protected static GameObject Obj (string name) { return GameObject.Find (name); }

	protected static T Get<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }

	protected static string TextOf (string name) { return Get<Text> (name).text; }

	protected static GameObject Player { get { return GameObject.FindWithTag ("Player"); } }

	protected static Player_WeapControl_Script Weapons { get { return Player.GetComponent<Player_WeapControl_Script> (); } }

	/// <summary>The pixel at the centre of a GUITexture button.</summary>
	protected static string At (string button, float dx = 0, float dy = 0) {
		GUITexture t = Get<GUITexture> (button);
		Vector3 p = t.transform.position;
		return (p.x * Screen.width + t.pixelInset.x + t.pixelInset.width / 2 + dx) + " " + (p.y * Screen.height + t.pixelInset.y + t.pixelInset.height / 2 + dy);
	}

	/// <summary>A finger on a pixel ("X Y") in that phase for a frame, then lifted for a frame.</summary>
	protected string Tap (string at, string phase) { return Run ("touch " + at + " " + phase, "frames 1", "touch", "frames 1"); }

	/// <summary>Holds a finger on a button: Began for a frame, then Stationary.</summary>
	protected string Hold (string button, int frames) { return HoldAt (At (button), frames); }

	/// <summary>Holds a finger on a pixel ("X Y"): Began for a frame, then Stationary.</summary>
	protected string HoldAt (string at, int frames) {
		return Run ("touch " + at + " Began", "frames 1", "touch " + at + " Stationary", "frames " + (frames - 1));
	}

	/// <summary>The store pays only because this test's own call says so.</summary>
	protected void BuyPack () {
		UnityPurchasing.PayForTests = true;
		Run ("load Store", "frames 1", "click StoreManager Purchase_Weapons_And_UnlockLevels");
		UnityPurchasing.PayForTests = false;
	}

	protected void EnterLevel () { Run ("load Level1", "frames 2"); }

	/// <summary>Test setup only: puts the player on a spot, facing +z, and lets the contacts happen.</summary>
	protected void Place (float x, float z, int frames = 2) {
		Player.transform.position = new Vector3 (x, 0, z);
		Player.transform.rotation = Quaternion.identity;
		Run ("frames " + frames);
	}

	/// <summary>Puts a finger on a stick and drags it by (dx, dy) pixels; it stays there until lifted.</summary>
	protected void Stick (string handle, float dx, float dy) {
		Run ("touch " + At (handle) + " Began", "frames 1");
		Run ("touch " + At (handle.Replace ("Handle", "Frame"), dx, dy) + " Moved");
	}

	protected static bool Active (string name) { return Obj (name) != null; }

	protected void Repurchase () {
		BuyPack ();
		EnterLevel ();
	}
}
