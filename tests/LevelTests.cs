/*
 * Drives Level1 through the shared GameTest helpers and checks only what they leave visible: UI
 * texts, which objects are active, audio, transforms and public script fields. Time is counted in
 * frames, and the file's own comments take 60 frames as one second, so "frames 180" means three
 * seconds. Paid weapons are refused until Repurchase is called, so tests that need them call it
 * before walking onto a pickup. Several facts chain steps that depend on earlier ones, such as
 * picking up a weapon before a refill or entering a level trigger before any zombie moves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 13: Level1's start, sticks, weapons, levels, zombies, winning and losing.</summary>
public class LevelTests : GameTest {
	/// <summary>
	/// xUnit builds a new instance for every fact, so each test starts inside the level without
	/// depending on another test.
	/// </summary>
	public LevelTests () { EnterLevel (); }

	[Fact]
	public void LevelStartsWithFullHealthEmptyHandsAndDrums () {
		Assert.Equal ("10", TextOf ("Health_Text"));
		Assert.Equal ("Empty", TextOf ("Ammo_Text"));
		Assert.False (Active ("InfoScroll"));
		Assert.True (Active ("GameEndMask"));
		Assert.Equal (0f, Get<Image> ("GameEndMask").crossFadeAlpha);
		// All ten level enemy groups start hidden and only show once their level trigger is
		// entered.
		for (int n = 1; n <= 10; n++) Assert.False (Active ("Level_" + n + "_Enemy"));
		Assert.True (Get<Audio_Script> ("AudioManager").WarDrums.isPlaying);
		Assert.All (new[] { "MoveFrame", "MoveHandle", "RotateFrame", "RotateHandle", "ChangeWeapons", "ZoomIn", "ZoomOut" }, b => Assert.True (Active (b)));
		// A message within the first 3 s (GET A WEAPON) does not keep the mask on screen.
		Place (-6, 6);
		// 180 frames is the three seconds the comment above refers to.
		Run ("frames 180");
		Assert.False (Active ("GameEndMask"));
	}

	[Fact]
	public void MoveStickWalksAndTurnsThePlayerAndTheCameraFollows () {
		// The offset is taken before moving, so the exact equality below shows the camera keeps
		// the same offset rather than lagging behind the player.
		Vector3 offset = Obj ("MainCamera").transform.position - Player.transform.position;
		// A full push to the right for 60 frames is expected to turn the player to a yaw of about
		// 90 and carry it roughly 3 units along x.
		Stick ("MoveHandle", 60, 0);
		Run ("frames 60");
		Assert.InRange (Player.transform.eulerAngles.y, 89f, 91f);
		Assert.InRange (Player.transform.position.x, 2f, 4f);
		Assert.True (Obj ("MainCamera").transform.position - Player.transform.position == offset);
		// A bare "touch" ends every touch, and the handle is expected to snap back to its frame;
		// casting through Vector2 drops z so only x and y are compared.
		Run ("touch", "frames 1");
		Assert.True (Obj ("MoveHandle").transform.position == (Vector3)(Vector2)Obj ("MoveFrame").transform.position);
	}

	[Fact]
	public void MoveStickStrafesWhileTheRotateStickIsHeld () {
		// Both handles are touched first so that the rotate stick counts as held while the move
		// stick is dragged.
		Run ("touch " + At ("MoveHandle") + " Began " + At ("RotateHandle") + " Began", "frames 1");
		// With the rotate stick held still, dragging the move stick 60 down for a second is
		// expected to back the player about 4 units along z without turning it.
		Run ("touch " + At ("MoveFrame", 0, -60) + " Moved " + At ("RotateHandle") + " Stationary", "frames 60");
		Assert.InRange (Player.transform.eulerAngles.y, -0.5f, 0.5f);
		Assert.InRange (Player.transform.position.z, -4.1f, -3.9f);
	}

	[Fact]
	public void RotateStickFiresTheHeldHandgunEveryHalfSecondUntilEmpty () {
		// Before the pack is bought the handgun pickup only reports the purchase message and stays
		// unparented.
		Place (-9, 6);
		Assert.Equal ("Requires InApp Purchase", TextOf ("Info_Text"));
		Assert.Null (Obj ("Handgun").transform.parent);
		Repurchase ();
		Place (-9, 6);
		Assert.Equal ("Bamboo 20", TextOf ("Ammo_Text"));
		// Three frames of holding fire one dart; the next is expected 30 frames later, which is
		// why 15 frames find the muzzle off and 35 frames find 18 darts.
		Hold ("RotateHandle", 3);
		Assert.Equal ("Bamboo 19", TextOf ("Ammo_Text"));
		GameObject decal = Obj ("BD");
		Assert.InRange (decal.transform.position.z, 29f, 29.6f);
		Assert.True (Active ("Muzzle"));
		Assert.True (Get<Image> ("Ammo_Red").enabled);
		Run ("frames 15");
		Assert.False (Active ("Muzzle"));
		Run ("frames 20");
		Assert.Equal ("Bamboo 18", TextOf ("Ammo_Text"));
		// 600 frames hold twenty more half-second intervals, more than the 18 darts left, so the
		// gun runs dry.
		Run ("frames 600");
		Assert.Equal ("Bamboo 0", TextOf ("Ammo_Text"));
		Assert.Equal ("Out of Darts", TextOf ("Info_Text"));
	}

	void SwitchWeapon () { Tap (At ("ChangeWeapons"), "Began"); }

	[Fact]
	public void WeaponSwitchNeedsTwoWeaponsAndCyclesWrappingAfterTheLast () {
		SwitchWeapon ();
		Assert.Equal ("Inventory is Empty", TextOf ("Info_Text"));
		Place (0, 4);
		SwitchWeapon ();
		Assert.Equal ("Need More Weapons", TextOf ("Info_Text"));
		Repurchase ();
		Place (0, 4); Place (-12, 6); Place (-15, 6);
		Assert.Equal ("Dragon 20", TextOf ("Ammo_Text"));
		// Each of the four switches records the ammo label after it, so the fourth shows the cycle
		// wrapping back to the katana.
		string[] labels = Enumerable.Range (0, 4).Select (i => { SwitchWeapon (); return TextOf ("Ammo_Text"); }).ToArray ();
		Assert.Equal (new[] { "Katana 100", "Heavy 50", "Dragon 20", "Katana 100" }, labels);
		// The sword stays hidden in the hold area while other weapons are cycled.
		Assert.False (Obj ("HoldArea").transform.Find ("Sword").gameObject.activeSelf);
	}

	[Fact]
	public void WalkingOntoTheKatanaTakesItAndPaidWeaponsWaitForThePack () {
		Stick ("MoveHandle", 0, 60);
		// Pushing forward for 70 frames walks onto the katana, then releasing stops the player.
		Run ("frames 70", "touch", "frames 1");
		Assert.Equal ("WEAPON TAKEN", TextOf ("Info_Text"));
		Assert.Equal ("Katana 100", TextOf ("Ammo_Text"));
		Assert.Equal ("HoldArea", Obj ("Katana").transform.parent.name);
		// All five paid weapon spots give the same refusal before Repurchase.
		foreach (float x in new[] { -12f, -15f, -18f, -21f, -24f }) {
			Place (x, 6);
			Assert.Equal ("Requires InApp Purchase", TextOf ("Info_Text"));
		}
		Assert.Null (Obj ("Sword").transform.parent);
		Repurchase ();
		Place (-18, 6);
		Assert.Equal ("WEAPON TAKEN", TextOf ("Info_Text"));
		Assert.Equal ("Bomb 6", TextOf ("Ammo_Text"));
		Assert.Equal ("HoldArea", Obj ("Grenade").transform.parent.name);
	}

	[Fact]
	public void FirstAidHealsAndFullAmmoNeedsAWeaponThenRefills () {
		Place (-3, 6);
		// The first aid kit is expected to add 50 to the starting 10.
		Assert.Equal ("60", TextOf ("Health_Text"));
		Assert.Equal ("HEALTH INCREASED!!!", TextOf ("Info_Text"));
		Assert.True (Get<Image> ("Status_Blue").enabled);
		Assert.False (Active ("FirstAid"));
		// Full ammo with no weapon in hand is refused and the pickup stays in the level for later.
		Place (-6, 6);
		Assert.Equal ("GET A WEAPON", TextOf ("Info_Text"));
		Assert.True (Active ("FullAmmo"));
		Place (0, 4); Place (-6, 6);
		// The refill doubles the katana's 100 to 200.
		Assert.Equal ("Katana 200", TextOf ("Ammo_Text"));
		Assert.Equal ("WEAPONS POWERED UP", TextOf ("Info_Text"));
		Assert.False (Active ("FullAmmo"));
	}

	[Fact]
	public void MeleeSwingsSpawnStrikesAndUseDurabilityUntilDamaged () {
		Place (0, 4);
		// A 31-frame hold is one swing; the strike clone appears about 5.6 ahead and is moving
		// faster than 9 on z one frame later.
		Hold ("RotateHandle", 31);
		Assert.True (Player.GetComponent<Animator> ().GetBool ("isMeleeHitting"));
		GameObject strike = Obj ("MetalBarStrikeClone");
		Assert.InRange (strike.transform.position.z, 5.4f, 5.8f);
		Run ("frames 1");
		Assert.True (strike.GetComponent<Rigidbody> ().velocity.z > 9f);
		Assert.Equal ("Katana 99", TextOf ("Ammo_Text"));
		Repurchase ();
		Place (-15, 6);
		// The dragon strike's fire is off until a thrown clone turns its own on.
		ParticleSystem.EmissionModule fire = Obj ("DragonStrike").transform.Find ("FirePart").GetComponent<ParticleSystem> ().emission;
		// The emission module writes through to the particle system, so this really switches the
		// template's fire off.
		fire.enabled = false;
		Hold ("RotateHandle", 31);
		ParticleSystem clonedFire = Obj ("DragonStrikeClone").transform.Find ("FirePart").GetComponent<ParticleSystem> ();
		Assert.True (clonedFire.emission.enabled && clonedFire.isPlaying);
		// The template's fire stays off, so the clone's fire was switched on in the clone alone.
		Assert.False (fire.enabled);
		// 30 × 20 + 4 gives 604 frames, room for twenty 30-frame swings plus slack, which empties
		// the dragon's load of 20.
		Run ("frames " + (30 * 20 + 4));
		Assert.Equal ("Dragon 0", TextOf ("Ammo_Text"));
		Assert.Equal ("Sword is Damaged", TextOf ("Info_Text"));
	}

	[Fact]
	public void GrenadeIsThrownAndExplodesUntilOutOfBombs () {
		Repurchase ();
		Place (-18, 6);
		// A 32-frame hold throws one grenade, leaving 5 of 6.
		Hold ("RotateHandle", 32);
		GameObject thrown = Obj ("grenadeClone");
		Assert.Equal ("Bomb 5", TextOf ("Ammo_Text"));
		Run ("touch", "frames 1");
		Assert.True (thrown.GetComponent<Rigidbody> ().velocity.z > 19f);
		Vector3 at = thrown.transform.position;
		// After 240 frames the grenade is gone and its explosion appears more than 70 units past
		// where it was one frame after the throw.
		Run ("frames 240");
		Assert.True (thrown == null);
		GameObject blast = GameObject.FindObjectsOfType<Explo_RadA_Script> ().Last ().gameObject;
		Assert.Equal ("Explo_RadiusA", blast.name);
		Assert.True (blast.transform.position.z > at.z + 70);
		Run ("frames 50");
		Assert.True (blast == null);
		// 31 × 6 + 10 gives 196 frames, which the test expects to use up the five bombs left and
		// reach the empty message.
		Hold ("RotateHandle", 31 * 6 + 10);
		Assert.Equal ("Out of Bombs", TextOf ("Info_Text"));
	}

	[Fact]
	public void ShurikenFliesSpinsStopsOnSceneryAndGoes () {
		Repurchase ();
		Place (-24, 6);
		// One throw costs one of the 50 stars.
		Hold ("RotateHandle", 32);
		Run ("touch", "frames 1");
		GameObject star = Obj ("ShurikenClone");
		Assert.Equal ("Star 49", TextOf ("Ammo_Text"));
		float z = star.transform.position.z;
		Quaternion spin = star.transform.Find ("Star").localRotation;
		// Ten frames later the star has moved over 2.5 along z and its inner model has turned.
		Run ("frames 10");
		Assert.True (star.transform.position.z > z + 2.5f);
		Assert.False (star.transform.Find ("Star").localRotation == spin);
		// By then the star has hit scenery near z 29, marked itself damaged, and 40 more frames
		// remove it.
		Run ("frames 80");
		Assert.True (star.GetComponent<Shuriken_Script> ().Damaged);
		Assert.InRange (star.transform.position.z, 28f, 31f);
		Run ("frames 40");
		Assert.True (star == null);
	}

	[Fact]
	public void MinesAreDroppedArmedAndGoAfterTenSeconds () {
		Repurchase ();
		Place (-21, 6);
		// A short hold drops one mine just ahead of the player at z about 4.5.
		Hold ("RotateHandle", 2);
		Run ("touch", "frames 1");
		GameObject mine = Obj ("ClonedMine");
		Assert.Equal ("Spikes 19", TextOf ("Ammo_Text"));
		Assert.Equal (2, mine.GetComponent<Mines_Script> ().switchedOn);
		Assert.InRange (mine.transform.position.z, 4.4f, 4.6f);
		// 600 frames are the ten seconds after which the mine is gone.
		Run ("frames 600");
		Assert.True (mine == null);
	}

	[Theory]
	[InlineData ("Machinegun", "MachAmmo", 1, 0.2f)]
	[InlineData ("Shotgun", "ShotAmmo", 1, 1.6f)]
	[InlineData ("ShotgunDoubleBarrel", "DBShotAmmo", 2, 2f)]
	[InlineData ("Sniper", "SnipAmmo", 1, 2f)]
	public void OtherGunsFireSpendRoundsAndRunOut (string gun, string ammo, int perShot, float lockout) {
		// The ammo field is read by reflection from the name given in each case; GetValue on a
		// missing field name would throw because GetField returns null.
		var rounds = typeof (Player_WeapControl_Script).GetField (ammo);
		PlayerJoystick_Script sticks = Player.GetComponent<PlayerJoystick_Script> ();
		Weapons.holdWeaponType = Obj (gun);
		int full = (int)rounds.GetValue (Weapons);
		// The firing flag is set directly and Fire is clicked, bypassing the stick.
		sticks.firing = 1;
		Run ("click " + gun + " Fire");
		Assert.Equal (full - perShot, (int)rounds.GetValue (Weapons));
		// The double barrel spends two rounds and leaves two decals per shot, the others one.
		Assert.Equal (perShot, GameObject.FindObjectsOfType<BulletDecal_Script> ().Count (d => d.name == "BD"));
		Assert.True (Obj (gun).transform.Find (perShot == 2 ? "MuzzleA" : "Muzzle").gameObject.activeSelf);
		// The lockout in seconds becomes frames plus two: 0.2 s gives 14 frames, 1.6 s gives 98, 2
		// s gives 122; afterwards firing is back to 0 and the muzzle is off.
		Run ("frames " + (int)(lockout * 60 + 2));
		Assert.Equal (0, sticks.firing);
		Assert.False (Obj (gun).transform.Find (perShot == 2 ? "MuzzleA" : "Muzzle").gameObject.activeSelf);
		while ((int)rounds.GetValue (Weapons) > 0) Run ("click " + gun + " Fire");
		Run ("click " + gun + " Fire", "frames 15");
		Assert.True (Get<Audio_Script> ("AudioManager").OutofAmmoSound.isPlaying);
		Assert.True (Active ("InfoScroll"));
	}

	[Fact]
	public void LevelTriggersReleaseTheirEnemiesAndLevel10LocksTheBorder () {
		// Standing at x 5 enters Level 1's trigger, which releases one zombie into the control
		// list and removes the trigger itself.
		Place (5, 0);
		Assert.Equal ("Level 1", TextOf ("Level_Text"));
		Assert.Equal ("Entered Level 1", TextOf ("Info_Text"));
		Assert.True (Active ("Level_1_Enemy"));
		Assert.False (Active ("Level1"));
		Assert.Single (Get<TD_ZControl> ("ZCONTROL").zomb);
		// Levels 2 to 10 sit 3 apart along x: n = 2 gives 8 and n = 10 gives 32.
		for (int n = 2; n <= 10; n++) Place (2 + 3 * n, 0);
		Assert.Equal ("Level 10", TextOf ("Level_Text"));
		Assert.Equal (10, Get<TD_ZControl> ("ZCONTROL").zomb.Count);
		Assert.False (Active ("Z_RespawnBorder"));
		Assert.False (Get<BoxCollider> ("Level10_LockBorder").isTrigger);
	}

	[Fact]
	public void ReleasedZombiesChaseStrikeStopAndHurtThePlayerEveryThreeSeconds () {
		Place (5, 0);
		GameObject zombie = Obj ("Level_1_Enemy").transform.Find ("Zombie").gameObject;
		BodyAction_Script body = zombie.GetComponent<BodyAction_Script> ();
		Transform leg = zombie.transform.Find ("MainPivot/Hips/LeftLeg");
		Quaternion rest = leg.localRotation;
		Run ("frames 20");
		Assert.InRange (zombie.transform.eulerAngles.y, 179f, 181f);
		Assert.Equal (LegState.walk, body.legState);
		Assert.False (leg.localRotation == rest);
		Assert.True (zombie.transform.position.z < 8f);
		// Waits up to ten seconds for the zombie to leave idle, meaning it has reached striking
		// range.
		RunUntil (() => body.bodyState != BodyState.idle, 600);
		float step = zombie.GetComponent<ZWalkers_Script> ().runSpeed / 60;
		// runSpeed / 60 is the distance the zombie covers per frame; up to three frames of
		// overshoot inside 5 units is allowed.
		Assert.InRange (Vector3.Distance (zombie.transform.position, Player.transform.position), 5f - 3 * step, 5f);
		while (TextOf ("Health_Text") == "10") Run ("frames 1");
		Assert.Equal ("9", TextOf ("Health_Text"));
		Assert.True (Get<Image> ("Status_Red").enabled);
		Assert.Contains (GameObject.FindObjectsOfType<RedSkull_Script> (), s => s.name == "RedSkull(Clone)");
		TD_PlayerStatus status = Player.GetComponent<TD_PlayerStatus> ();
		// The hit flag is still set 175 frames after the first hit and cleared 10 frames later.
		Run ("frames 175");
		Assert.True (status.playerIsHit);
		Run ("frames 10");
		Assert.False (status.playerIsHit);
		Run ("frames 120");
		// By now the zombie has closed to about 2 units and stopped walking.
		Assert.InRange (Vector3.Distance (zombie.transform.position, Player.transform.position), 1.9f, 2.05f);
		Assert.Equal (LegState.idle, body.legState);
	}

	[Fact]
	public void AStrikeKillsAZombieThatRespawnsAndAtLevel10TheLastOneRemovedWins () {
		// Picks up the katana so the rotate stick swings it at the released zombie.
		Place (0, 4);
		Place (5, 0);
		GameObject zombie = Obj ("Level_1_Enemy").transform.Find ("Zombie").gameObject;
		ZWalkers_Script walker = zombie.GetComponent<ZWalkers_Script> ();
		Run ("frames 150");
		Stick ("RotateHandle", 0, 60);
		RunUntil (() => walker.ZLife != 10, 600);
		Assert.Contains (GameObject.FindObjectsOfType<Bloodpuff_Script> (), p => p.name == "Z_BloodPuff(Clone)");
		Assert.Contains (Engine_Objects ("Hips(Clone)"), h => h.transform.parent == null);
		// The dead zombie is expected to stand on one of the twenty restart points.
		Assert.Contains (Enumerable.Range (1, 20), i => Obj ("Z_Restart" + i).transform.position == zombie.transform.position);
		// After releasing and 31 frames its life is back to 10 and its state to 1.
		Run ("touch", "frames 31");
		Assert.Equal (10, walker.ZLife);
		Assert.Equal (1, walker.State);
		// Re-entering the level resets everything before the level 10 run.
		EnterLevel ();
		Place (0, 4);
		Place (32, 3);
		Stick ("RotateHandle", 0, 60);
		RunUntil (() => Active ("YouWon"), 600);
		Assert.True (Active ("YouWon"));
		Assert.Equal (0f, Time.timeScale);
		Assert.False (Active ("Ammo_Bkg"));
		Assert.False (Active ("MoveFrame"));
		Assert.False (Active ("RotateFrame"));
	}

	/// <summary>
	/// Scans every active Transform, so duplicates with the same name are all returned, not just
	/// the first match.
	/// </summary>
	static GameObject[] Engine_Objects (string name) {
		return GameObject.FindObjectsOfType<Transform> ().Select (t => t.gameObject).Where (o => o.name == name).ToArray ();
	}

	[Fact]
	public void LosingShowsTryAgainAndRestartReloadsAFreshLevel () {
		Place (5, 0);
		while (TextOf ("Health_Text") == "10") Run ("frames 1");
		// The test relies on each walk out and back costing one more point, so nine passes take
		// the remaining nine.
		for (int i = 0; i < 9; i++) {
			Place (5, -6, 1);
			Place (5, 0, 1);
		}
		Assert.True (Active ("TryAgain_Image"));
		Assert.Equal (0f, Time.timeScale);
		Assert.False (Active ("PlayerStatus"));
		Assert.True (Get<Audio_Script> ("AudioManager").YouLostSound.isPlaying);
		// Escape after losing opens no pause menu and time stays stopped.
		Run ("key Escape", "frames 2");
		Assert.False (Get<TD_LevelManager> ("LevelManager").pauseMenu.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		// Restart reloads Level1 and puts time scale, health and player position back to their
		// starting values.
		Assert.Contains ("scene Level1 loaded", Run ("click LevelManager RestartScene", "frames 2"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("10", TextOf ("Health_Text"));
		Assert.Equal (new Vector3 (0, 0, 0), Player.transform.position);
	}
}
