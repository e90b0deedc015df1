// Builds the game's scenes in code in place of Unity's scene files: the objects, names, tags, components, child paths and colliders that the scripts look up; the art is blank.
//
// Level1 layout (world units; x right, z up the screen; the player starts at the origin facing +z and walks 4 units a second,
// a stick pushed straight up / right / down / left walks it +z / +x / -z / -x; its 1x2x1 box touches a 1x2x1 pickup when their centres are within 1 in x and z):
//   Player            (0, 0, 0), box 1x2x1; camera "MainCamera" at (0, 14, -10) looking down, keeping that offset
//   N lane  (x = 0)   Katana (0, 1, 4); the solid wall "Border" (tag Solid) at z = 30, x -40..40, where the lasers land
//   E lane  (z = 0)   level triggers LevelN at x = 2 + 3N (Level1 x = 5 ... Level10 x = 32), 1 thick, 6 deep (z -3..3): met at player x = 1.5 + 3N
//                     Level_N_Enemy: one zombie at (2 + 3N, 0, 8), 8 units north of its trigger; a released zombie's EnemHit touches the
//                     player from 3 units and keeps touching (it stops at 2)
//   W lane  (z = 0)   clear; walk west to an item's x, then north or south to it
//     row z = 6       pickups: FirstAid x -3, FullAmmo -6, Handgun -9, Sword -12, DragonSword -15, Grenade -18, Mines -21, Shuriken -24,
//                     and, without a pickup trigger, Machinegun -27, Shotgun -30, ShotgunDoubleBarrel -33, Sniper -36
//     row z = -6..-8  Particles_OnOff (-4, 1, -6) 2x2x2 trigger; Stair (-8, 0.5, -6) 2x1x2; SideSolid (-12, 1, -6) 1x2x1; JumpHigh1 (-16, 0.5, -6) 2x1x2;
//                     Roof (-21, 0, -8): trigger x -23..-19, z -10..-6; Door (-26, 0, -8): FrontCollider z -7.5..-6.5 (met walking south), BackCollider z -9.5..-8.5;
//                     chests TreasureSmall / TreasureMedium / TreasureLarge at x -30 / -34 / -38, z -7 (box z -7.5..-6.5), coins drop 1.2 east of each
//   S lane  (x = 0)   Z_Type1 (0, 0, -15), box 1.5x4x1.5 (hops 1.4 up in its first 12 frames, then waits; a south laser still hits it)
//   elsewhere         ArrowMarker (3, 3, -3); WorldTime (-3, 4, -3); Crate (Dist_Sml, 6, 0.5, -12); Tree (Dist_Med, 10, 1, -12);
//                     FarCrate (Dist_Sml), FarTree (Dist_Med), FarJump (JumpHighCollision) at z = -150;
//                     Z_Restart1..19 at (2i - 20, 0, 20); Z_Restart20 at x 45 with TD_ZRestart (follows the player's y and z);
//                     Z_RespawnBorder (tag Z_Respawn) z = -60 and Level10_LockBorder z = -65, both x -20..20;
//                     Ground, solid, top at y = 0; templates the scripts clone at y = -500, x 0..120; ItemWait (0, -400, 0)
// Screen buttons (viewport position, pixel size): MoveFrame/MoveHandle (0.15, 0.2) 100, RotateFrame/RotateHandle (0.85, 0.2) 100,
//   ChangeWeapons (0.85, 0.45) 80, ZoomIn (0.95, 0.9) 40, ZoomOut (0.95, 0.8) 40; on an 800x600 screen.
// MainMenu: "Main Camera" at (0, 5, -10) facing +z, its trigger 10 ahead on the OptimTrigger (0, 5, 0), off it after about 18 degrees of turn;
//   buttons MainMenuRotateLeft (0.1, 0.5), MainMenuRotateRight (0.9, 0.5), MainMenuZoomIn (0.9, 0.85), MainMenuZoomOut (0.9, 0.15), 80 px;
//   Canvas: Exit_Txt (MainMenuCloseGame), MainMenuRedArrow (300, 300), WatchVideoColor, Image_Blink, hasSave_Txt.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	static GameObject Make (string name, Transform parent, float x, float y, float z, string tag = "Untagged") {
		var go = new GameObject (name) { tag = tag };
		if (parent != null) go.transform.SetParent (parent, false);
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static GameObject With<T> (this GameObject go) where T : Component { go.AddComponent<T> (); return go; }

	static GameObject Body (this GameObject go, bool kinematic = false) { go.AddComponent<Rigidbody> ().isKinematic = kinematic; return go; }

	static BoxCollider Box (GameObject go, float sx, float sy, float sz, bool trigger = false, float cy = 0, float cz = 0) {
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (sx, sy, sz); box.center = new Vector3 (0, cy, cz); box.isTrigger = trigger;
		return box;
	}

	static SphereCollider Sphere (GameObject go, float radius, bool trigger) {
		SphereCollider sphere = go.AddComponent<SphereCollider> ();
		sphere.radius = radius; sphere.isTrigger = trigger;
		return sphere;
	}

	static T Ui<T> (string name, Transform parent, float x, float y) where T : Behaviour { return Make (name, parent, x, y, 0).AddComponent<T> (); }

	static Text Txt (string name, Transform parent, float x, float y, string text, bool shown = true) {
		Text t = Ui<Text> (name, parent, x, y);
		t.text = text; t.enabled = shown;
		return t;
	}

	// A screen button at a viewport position, its pixelInset a square of that many pixels centred on it.
	static GUITexture Gui (string name, float x, float y, float size) {
		GUITexture g = Make (name, null, x, y, 0).AddComponent<GUITexture> ();
		g.pixelInset = new Rect (-size / 2, -size / 2, size, size);
		return g;
	}

	// A pickup: a trigger box the player walks onto, optionally with a spinning HollowCylinder.
	static GameObject Pickup (string name, float x, float z, string tag = "Untagged", bool cylinder = false) {
		GameObject go = Make (name, null, x, 1, z, tag);
		Box (go, 1, 2, 1, true);
		if (cylinder) Make ("HollowCylinder", go.transform, 0, -0.9f, 0).With<RotateObject> ();
		return go;
	}

	// A gun's parts: Muzzle* (flash, off), LazerPoint* (laser dot: tag LazerPoint, trigger box disabled) 2 ahead, others plain;
	// a name ending in A / B sits on the left / right barrel. Plus HaloLight with its Halo off.
	static GameObject Gun (GameObject gun, params string[] parts) {
		foreach (string part in parts) {
			bool dot = part.StartsWith ("LazerPoint");
			GameObject go = Make (part, gun.transform, part.EndsWith ("A") ? -0.1f : part.EndsWith ("B") ? 0.1f : 0, 0, dot ? 2 : 0.5f, dot ? "LazerPoint" : "Untagged");
			if (part.StartsWith ("Muzzle")) go.SetActive (false);
			if (dot) Box (go, 0.2f, 0.2f, 0.2f, true).enabled = false;
		}
		Make ("HaloLight", gun.transform, 0, 0, 0.4f).AddComponent<Halo> ().enabled = false;
		return gun;
	}

	// A walking zombie; EnemHit is MainPivot/Hips/Body/LeftShoulder/EnemHit, five parents below the root. Body rests turned
	// 90 degrees about y, so BodyAction's swings (about the local x axis) roll Body and LeftShoulder about the zombie's facing
	// axis: EnemHit, centred on that axis, reaches a steady 2.5 ahead, so it touches the player from 3 units and keeps touching.
	// In Body's frame a world offset (x, y, z) is (-z, y, x).
	static void Zombie (Transform group) {
		GameObject z = Make ("Zombie", group, 0, 0, 0, "Zombies").With<ZWalkers_Script> ().With<BodyAction_Script> ().Body ();
		Box (z, 1, 2, 1, false, 1);
		Transform hips = Make ("Hips", Make ("MainPivot", z.transform, 0, 0, 0).transform, 0, 1, 0).transform;
		Transform body = Make ("Body", hips, 0, 0.5f, 0).transform;
		body.localRotation = Quaternion.Euler (0, 90, 0);
		Make ("Neck", body, 0, 0.7f, 0);
		Box (Make ("EnemHit", Make ("LeftShoulder", body, 0, 0.5f, -0.5f).transform, -1, 0, 0), 3, 2, 2, true);
		Make ("RightShoulder", body, 0, 0.5f, 0.5f);
		Make ("LeftLeg", hips, -0.25f, -0.5f, 0);
		Make ("RightLeg", hips, 0.25f, -0.5f, 0);
	}

	static void Chest<T> (string name, float x) where T : Component {
		GameObject chest = Make (name, null, x, 0, -7).With<T> ();
		Box (chest, 1.5f, 1, 1, false, 0.5f);
		Make ("TreasureCreatePoint", chest.transform, 1.2f, 0.3f, 0);
	}

	// A melee strike template: flies by its Rigidbody, touches through its trigger.
	static GameObject Strike (GameObject go) { Box (go.Body (), 1, 1, 1, true); return go; }

	public static void CreatePersistent () {
		GameObject audio = Make ("AudioManager", null, 0, 0, 0);
		Audio_Script sounds = audio.AddComponent<Audio_Script> ();
		foreach (var field in typeof (Audio_Script).GetFields ())
			if (field.FieldType == typeof (AudioSource)) field.SetValue (sounds, Make (field.Name, audio.transform, 0, 0, 0).AddComponent<AudioSource> ());
		foreach (GameObject go in new[] { Make ("GameGod", null, 0, 0, 0).With<GameGod_Script> (), audio, Make ("SaveLoad", null, 0, 0, 0).With<SaveLoad_Script> (),
				Make ("UnityAds", null, 0, 0, 0).With<UnityAds> (), Make ("UnityIAP", null, 0, 0, 0).With<MyUnity_IAP> () })
			Object.DontDestroyOnLoad (go);
	}

	// The coin drops the chests load: four Angles, a Coin that lands on the Ground, and its DestructCoins items.
	public static void RegisterPrefabs () {
		foreach (string size in new[] { "Small", "Medium", "Large" }) {
			GameObject drop = Make (size + "CoinsDrop1", null, 0, 0, 0).With<CoinsDropDestroy_Script> ();
			for (int i = 1; i <= 4; i++) Make ("Angles" + i, drop.transform, i % 2 == 0 ? 0.5f : -0.5f, 0.3f, i < 3 ? 0.5f : -0.5f);
			GameObject coin = Make ("Coin", drop.transform, 0, 0, 0).With<CoinItem_Script> ().Body ();
			Box (coin, 0.4f, 0.8f, 0.4f);
			GameObject rising = Make ("CoinsItems", coin.transform, 0, 0.5f, 0, "DestructCoins").With<SmallItems_Script> ();
			rising.GetComponent<SmallItems_Script> ().MoveUp = true; rising.AddComponent<Halo> ().enabled = false; Box (rising, 0.3f, 0.3f, 0.3f, true);
			Make ("Gold1", coin.transform, 0.3f, 0.2f, 0, "DestructCoins").With<SmallItems_Script> ();
			Make ("Gold2", coin.transform, -0.3f, 0.2f, 0, "DestructCoins").With<SmallItems_Script> ();
			Resources.Register ("TREASURES/" + size + "Treasure/" + size + "CoinsDrop1", drop);
		}
	}

	public static void Build (string sceneName) {
		switch (sceneName) {
		case "MainMenu": MainMenu (); break;
		case "Story": MenuCamera (); Make ("StoryManager", null, 0, 0, 0).With<StorySceneScript> (); Ui<Image> ("LoadingBar", Make ("Canvas", null, 0, 0, 0).transform, 400, 100); break;
		case "Store": MenuCamera (); Make ("StoreManager", null, 0, 0, 0).With<StoreManager_Script> (); break;
		case "Tips": MenuCamera (); Make ("TipsManager", null, 0, 0, 0).With<Tips_Script> (); break;
		case "Level1": Level1 (); break;
		}
	}

	static void MenuCamera () { Make ("Main Camera", null, 0, 1, -10, "MainCamera").With<Camera> (); }

	static void MainMenu () {
		// The camera's trigger sits 10 ahead of it, on the OptimTrigger; turning the camera about 18 degrees takes it off.
		GameObject cam = Make ("Main Camera", null, 0, 5, -10, "MainCamera").With<Camera> ().With<MainMenuCameraControl> ().With<MainMenuOptimizationScript> ().Body (true);
		Box (cam, 2, 2, 2, true, 0, 10);
		Make ("Optimizations", Box (Make ("OptimTrigger", null, 0, 5, 0, "OptimTrigger"), 4, 4, 4, true).transform, 0, 0, 0);
		Gui ("MainMenuRotateLeft", 0.1f, 0.5f, 80); Gui ("MainMenuRotateRight", 0.9f, 0.5f, 80);
		Gui ("MainMenuZoomIn", 0.9f, 0.85f, 80); Gui ("MainMenuZoomOut", 0.9f, 0.15f, 80);
		Transform ui = Make ("Canvas", null, 0, 0, 0).transform;
		Txt ("Exit_Txt", ui, 400, 100, "Press back again to exit").gameObject.AddComponent<MainMenuCloseGame> ();
		Ui<Image> ("MainMenuRedArrow", ui, 300, 300).gameObject.AddComponent<MainMenuRedArrow> ();
		Txt ("WatchVideoColor", ui, 400, 200, "WATCH VIDEO").gameObject.AddComponent<WatchVideoColor> ();
		Ui<Image> ("Image_Blink", ui, 500, 300).gameObject.AddComponent<Image_Blink> ();
		Txt ("hasSave_Txt", ui, 400, 50, "");
	}

	static void Level1 () {
		// Managers first: TD_ZControl's Start hides the enemy groups before the zombies start, so they start when released.
		Make ("LevelManager", null, 0, 0, 0).With<TD_LevelManager> ();
		Make ("ZCONTROL", null, 0, 0, 0).With<TD_ZControl> ();

		GameObject player = Make ("Player", null, 0, 0, 0, "Player").Body (true).With<Animator> ().With<PlayerJoystick_Script> ().With<Player_WeapControl_Script> ()
			.With<Player_Anim_Script> ().With<HoldAreaPosition_Script> ().With<TD_PlayerStatus> ().With<ObjectsControl_Script> ();
		Box (player, 1, 2, 1, false, 1);
		Transform p = player.transform;
		Make ("HoldArea", p, 0, 1.2f, 0.3f); Make ("ChestHold", p, 0, 1.2f, 0.3f); Make ("RightHandHold", p, 0.4f, 1, 0.4f);
		Make ("StrikeLocation", p, 0, 1, 1.5f); Make ("DropArea", p, 0, 0.2f, -1.5f); Make ("RedSkull_Area", p, 0, 3, 0);
		Box (Make ("AutoUp", p, 0, 0.25f, 0.6f).With<AutoUp_Script> (), 0.3f, 0.3f, 0.3f, true);
		Box (Make ("AJump", p, 0, 0.6f, 0.6f).With<AJump_Script> (), 0.3f, 0.3f, 0.3f, true);

		Make ("MainCamera", null, 0, 14, -10, "MainCamera").With<Camera> ().With<CameraControl_Script> ().transform.localRotation = Quaternion.Euler (50, 0, 0);
		Gui ("MoveFrame", 0.15f, 0.2f, 100); Gui ("MoveHandle", 0.15f, 0.2f, 100);
		Gui ("RotateFrame", 0.85f, 0.2f, 100); Gui ("RotateHandle", 0.85f, 0.2f, 100);
		Gui ("ChangeWeapons", 0.85f, 0.45f, 80); Gui ("ZoomIn", 0.95f, 0.9f, 40); Gui ("ZoomOut", 0.95f, 0.8f, 40);

		// HUD (pixel positions). Info_Text stays outside InfoScroll, which TD_Info hides.
		Transform ui = Make ("Canvas", null, 0, 0, 0).transform;
		Transform ammo = Make ("Ammo_Bkg", ui, 700, 560, 0).With<Image> ().transform;
		Txt ("Ammo_Text", ammo, 0, 0, "Empty"); Ui<Image> ("Ammo_Blue", ammo, -60, 0); Ui<Image> ("Ammo_Red", ammo, -60, 0);
		Transform status = Make ("PlayerStatus", ui, 100, 560, 0).transform;
		Txt ("Health_Text", status, 0, 0, "10"); Ui<Image> ("Status_Blue", status, 60, 0); Ui<Image> ("Status_Red", status, 60, 0);
		Txt ("Level_Text", Make ("PlayerLevels", ui, 400, 580, 0).transform, 0, 0, "");
		Make ("RedBlueControl", ui, 0, 0, 0).With<RedBlue_Script> ();
		Transform bar = Make ("InfoBar", ui, 400, 500, 0).With<Animator> ().With<ShowInfo_Event> ().transform;
		Transform scroll = Make ("InfoScroll", bar, 0, 0, 0).With<Image> ().transform;
		Ui<Image> ("Scroll_Left", scroll, -150, 0); Ui<Image> ("Scroll_Right", scroll, 150, 0);
		Make ("LeftPoint", bar, -150, 0, 0); Make ("RightPoint", bar, 150, 0, 0);
		Txt ("Info_Text", bar, 0, 0, "").gameObject.AddComponent<TD_Info> ();
		Ui<Image> ("GameEndMask", ui, 400, 300);
		Ui<Image> ("TryAgain_Button", Ui<Image> ("TryAgain_Image", ui, 400, 300).transform, 0, -100);
		Ui<Image> ("YouWon", ui, 400, 300); Ui<Image> ("PauseMenu", ui, 400, 300);
		Txt ("Loading_PleaseWait_Txt", ui, 400, 250, "Loading, please wait...", false);

		// Templates the scripts clone, parked far below the play area and apart, so they touch nothing.
		Box (Make ("BulletDecal", null, 0, -500, 0).With<BulletDecal_Script> ().Body (true), 0.3f, 0.3f, 0.3f, true);
		Make ("BulletSmoke", null, 10, -500, 0).With<ParticleSystem> ().With<TD_BulletSmoke> ();
		Sphere (Make ("Explo_RadiusA", null, 20, -500, 0).With<Explo_RadA_Script> (), 3, true);
		Make ("Z_BloodPuff", null, 30, -500, 0).With<ParticleSystem> ().With<Bloodpuff_Script> ();
		Make ("SlashMark1", null, 40, -500, 0).With<MeshRenderer> (); Make ("SlashMark2", null, 50, -500, 0).With<MeshRenderer> ();
		Make ("Z_Explosion01", null, 60, -500, 0).With<ParticleSystem> ().With<Z_Explosion_Script> ();
		Make ("FirePart", Strike (Make ("DragonStrike", null, 70, -500, 0).With<DragonStrike_Script> ()).transform, 0, 0, 0).With<ParticleSystem> ();
		Strike (Make ("HeavyStrike", null, 80, -500, 0).With<HeavyStrike_Script> ());
		Strike (Make ("MetalBarStrike", null, 90, -500, 0).With<MetalBarStrike_Script> ().With<HeavyStrike_Script> ());
		Strike (Make ("WoodBatStrike", null, 100, -500, 0).With<WoodBatStrike_Script> ());
		Make ("RedSkull", null, 110, -500, 0).With<RedSkull_Script> ();
		Make ("PlayerDamage", null, 120, -500, 0).With<PlayerDamage_Script> ().AddComponent<MeshRenderer> ().enabled = false;
		Make ("ItemWait", null, 0, -400, 0);

		Box (Make ("Ground", null, 0, -0.5f, 0), 400, 1, 400);
		Box (Make ("Border", null, 0, 1.5f, 30, "Solid"), 80, 3, 1);
		for (int n = 1; n <= 10; n++) Box (Make ("Level" + n, null, 2 + 3 * n, 1, 0), 1, 2, 6, true);
		for (int n = 1; n <= 10; n++) Zombie (Make ("Level_" + n + "_Enemy", null, 2 + 3 * n, 0, 8).transform);
		for (int i = 1; i <= 20; i++) { GameObject r = Make ("Z_Restart" + i, null, i < 20 ? 2 * i - 20 : 45, 0, 20); if (i == 20) r.AddComponent<TD_ZRestart> (); }
		Box (Make ("Z_RespawnBorder", null, 0, 1, -60, "Z_Respawn"), 40, 2, 2, true);
		Box (Make ("Level10_LockBorder", null, 0, 1, -65), 40, 2, 2, true);

		// Pickups.
		Pickup ("Katana", 0, 4, "Untagged", true).With<Katana_Script> ();
		Pickup ("FirstAid", -3, 6, "Dist_Sml", true);
		Pickup ("FullAmmo", -6, 6, "Dist_Sml", true).With<TD_AmmoSack> ();
		Gun (Pickup ("Handgun", -9, 6, "Untagged", true).With<HandGun_Script> (), "Muzzle", "LazerPoint_Hgun");
		Pickup ("Sword", -12, 6).With<Sword_Script> ();
		Pickup ("DragonSword", -15, 6).With<DragonSword_Script> ();
		GameObject grenade = Make ("Grenade", null, -18, 1, 6).With<Grenade_Script> ();
		Sphere (grenade, 0.75f, true);
		Transform bomb = Make ("Bomb", grenade.transform, 0, 0, 0).transform;
		Make ("Halo1", bomb, 0, 0.2f, 0).AddComponent<Halo> ().enabled = false; Make ("Halo2", bomb, 0, -0.2f, 0).AddComponent<Halo> ().enabled = false;
		Pickup ("Mines", -21, 6).With<Mines_Script> ();
		Make ("Star", Pickup ("Shuriken", -24, 6).With<Shuriken_Script> ().transform, 0, 0, 0);
		Gun (Make ("Machinegun", null, -27, 1, 6).With<Machingun_Script> (), "Muzzle", "LazerPoint_Machgun");
		Gun (Make ("Shotgun", null, -30, 1, 6).With<Shotgun_Script> (), "Muzzle", "LazerPoint_Shotgun");
		Gun (Make ("ShotgunDoubleBarrel", null, -33, 1, 6).With<ShotgunDB_Script> (), "MuzzleA", "MuzzleB", "LazerA", "LazerB", "LazerPoint_ShotgunA", "LazerPoint_ShotgunB");
		Gun (Make ("Sniper", null, -36, 1, 6).With<Sniper_Script> (), "Muzzle", "LazerPoint_Snip");

		// Scenery.
		Box (Make ("Particles_OnOff", null, -4, 1, -6).With<ParticleSystem> ().With<Particles_OnOff> (), 2, 2, 2, true);
		Box (Make ("Stair", null, -8, 0.5f, -6), 2, 1, 2);
		Box (Make ("SideSolid", null, -12, 1, -6), 1, 2, 1);
		Box (Make ("JumpHigh1", null, -16, 0.5f, -6, "JumpHighCollision"), 2, 1, 2);
		GameObject roof = Make ("Roof", null, -21, 0, -8).With<MeshRenderer> ().With<Roof_Vanish_Script> ();
		Box (roof, 4, 3, 4, true, 1.5f); Box (roof, 4, 0.5f, 4, false, 3.25f);
		Make ("RoofTile1", roof.transform, -1, 3.5f, 0).With<MeshRenderer> (); Make ("RoofTile2", roof.transform, 1, 3.5f, 0).With<MeshRenderer> ();
		GameObject door = Make ("Door", null, -26, 0, -8).With<DoorControl_Script> ();
		Box (Make ("FrontCollider", door.transform, 0, 1, 1).With<DoorFrontCollider_Script> (), 2, 2, 1, true);
		Box (Make ("BackCollider", door.transform, 0, 1, -1).With<DoorBackCollider_Script> (), 2, 2, 1, true);
		Chest<TreasureSmall_Script> ("TreasureSmall", -30); Chest<TreasureMedium_Script> ("TreasureMedium", -34); Chest<TreasureLarge_Script> ("TreasureLarge", -38);
		Make ("ArrowMarker", null, 3, 3, -3).With<ArrowMarker_Script> ();
		Make ("WorldTime", null, -3, 4, -3).With<TextMesh> ().With<Light> ().With<WorldTime_Script> ();
		Box (Make ("Crate", null, 6, 0.5f, -12, "Dist_Sml"), 1, 1, 1); Make ("Tree", null, 10, 1, -12, "Dist_Med");
		Box (Make ("FarCrate", null, -10, 0.5f, -150, "Dist_Sml"), 1, 1, 1); Make ("FarTree", null, 0, 1, -150, "Dist_Med");
		Box (Make ("FarJump", null, 10, 0.5f, -150, "JumpHighCollision"), 2, 1, 2);

		GameObject type1 = Make ("Z_Type1", null, 0, 0, -15).With<Z_Type1_Script> ().Body ();
		Box (type1, 1.5f, 4, 1.5f, false, 1);
		Make ("Head", type1.transform, 0, 2.2f, 0); Make ("Body", type1.transform, 0, 1.4f, 0); Make ("LeftArm", type1.transform, -0.6f, 1.4f, 0);
		Make ("RightArm", type1.transform, 0.6f, 1.4f, 0); Make ("Hips", type1.transform, 0, 0.8f, 0);
		Make ("Targ_Arrow", Make ("ZTargeted", type1.transform, 0, 3, 0).transform, 0, 0, 0).With<MeshRenderer> ();
	}
}
