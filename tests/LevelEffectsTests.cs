/*
 * Plays Level1 through the host's text commands and checks its pause menu, rewarded ad, zoom,
 * door, roof, chest coins, clock, scenery switching, player animation, info bar, hopping zombie
 * and small effects by reading objects after a counted number of frames. Each test enters the
 * level itself, and the two that need the handgun call BuyPack first. Place sets the player's
 * position directly and then runs frames so contacts fire; a few steps set the position without it
 * to avoid those frames. The expected values are frame counts, so a change to a game timer shows
 * up as a failed range or a wrong step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 14 to 25: Level1's pause, ad, camera, scenery and small effects.</summary>
public class LevelEffectsTests : GameTest {
	/// <summary>The one player Animator bool that is true, or a list of them if that is not exactly one.</summary>
	static string PlayerAnimation () {
		// Host.animatorBools is filtered by the Animator's current values and joined with commas,
		// so one true bool gives its name, none gives an empty string and two give "a,b".
		Animator animator = Player.GetComponent<Animator> ();
		return string.Join (",", Host.animatorBools.Where (animator.GetBool));
	}

	/// <summary>
	/// DeltaAngle from 0 maps eulerAngles.y from 0..360 into -180..180, so a door turned to 270
	/// reads -90, which the door test's ranges need.
	/// </summary>
	static float Yaw (Transform t) { return Mathf.DeltaAngle (0, t.eulerAngles.y); }

	static void Alive (Object o) { Assert.True (o != null, "expected it still there"); }

	static void Gone (Object o) { Assert.True (o == null, "expected " + o + " gone"); }

	/// <summary>
	/// One straight-line distance bounds all three axes together, 0.05 by default.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual, float margin = 0.05f) {
		Assert.True (Vector3.Distance (expected, actual) <= margin, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void EscapeAndPauseButtonPauseResumeAndGoToMenuButNotAfterAWin () {
		EnterLevel ();
		TD_LevelManager manager = Get<TD_LevelManager> ("LevelManager");
		AudioSource drums = Get<Audio_Script> ("AudioManager").WarDrums;
		Run ("key Escape", "frames 2");
		Assert.True (manager.pauseMenu.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Assert.False (drums.isPlaying);
		Run ("key Escape", "frames 2");
		Assert.False (manager.pauseMenu.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (drums.isPlaying);
		Run ("click LevelManager PAUSEGAME", "frames 1");
		Assert.True (manager.pauseMenu.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Run ("click LevelManager ResumeTheGame", "frames 1");
		Assert.False (manager.pauseMenu.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (drums.isPlaying);

		Run ("click LevelManager PAUSEGAME", "frames 1");
		// The click's host output must report MainMenu loading, and the time scale that the pause
		// set to 0 must be back at 1.
		Assert.Contains ("scene MainMenu loaded", Run ("click LevelManager FromGameGoToMainMenu"));
		Assert.Equal (1f, Time.timeScale);

		// A win: the katana taken, Level10 entered, its zombie cut down.
		EnterLevel ();
		manager = Get<TD_LevelManager> ("LevelManager");
		// At (0, 3.5) the katana is taken, the spot where the info bar test reads WEAPON TAKEN;
		// the rotate stick held 40 pixels up then attacks.
		Place (0, 3.5f, 1);
		Place (32, 3, 1);
		HoldAt (At ("RotateFrame", 0, 40), 2);
		// RunUntil stops as soon as YOUWIN is non-zero, within 600 frames, and the next line
		// requires exactly 1.
		RunUntil (() => manager.YOUWIN != 0, 600);
		Assert.Equal (1, manager.YOUWIN);
		// After the win, Escape must not open the pause menu, and the time scale is expected to be
		// 0.
		Run ("key Escape", "frames 2");
		Assert.False (manager.pauseMenu.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void RewardedAdFinishesAndResumesThePausedGame () {
		EnterLevel ();
		TD_LevelManager manager = Get<TD_LevelManager> ("LevelManager");
		Run ("click LevelManager PAUSEGAME", "frames 1");
		Assert.Equal (0f, Time.timeScale);
		// The ad is started from the paused game; one frame later time, menu and drums are as
		// ResumeTheGame leaves them.
		Run ("click UnityAds ShowRewardedAd", "frames 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (manager.pauseMenu.activeSelf);
		Assert.True (Get<Audio_Script> ("AudioManager").WarDrums.isPlaying);
	}

	[Fact]
	public void ZoomButtonsStepTheFieldOfViewAndHideWhileTimeIsStopped () {
		EnterLevel ();
		GameObject zoomIn = Obj ("ZoomIn"), zoomOut = Obj ("ZoomOut");
		string inAt = At ("ZoomIn"), outAt = At ("ZoomOut");
		// The 2 is the number of decimal places Assert.Equal rounds to. Each Ended tap on ZoomIn
		// takes 20 off the field of view and ZoomOut adds 20: 60, 40, 20, then 40 and 60 again.
		Assert.Equal (60f, Camera.main.fieldOfView, 2);
		Tap (inAt, "Ended");
		Assert.Equal (40f, Camera.main.fieldOfView, 2);
		Tap (inAt, "Ended");
		Assert.Equal (20f, Camera.main.fieldOfView, 2);
		Tap (outAt, "Ended");
		Assert.Equal (40f, Camera.main.fieldOfView, 2);
		Tap (outAt, "Ended");
		Assert.Equal (60f, Camera.main.fieldOfView, 2);
		// The buttons' objects and pixels were read at the start, while both buttons were active.
		Run ("key Escape", "frames 2");
		Assert.False (zoomIn.activeSelf);
		Assert.False (zoomOut.activeSelf);
		Run ("key Escape", "frames 2");
		Assert.True (zoomIn.activeSelf);
		Assert.True (zoomOut.activeSelf);
	}

	[Fact]
	public void DoorSwingsAwayFromEachSideUpTo90AndSwingsBackWhenThePlayerLeaves () {
		EnterLevel ();
		Transform door = Obj ("Door").transform;
		// Roughly 40 degrees after 20 frames at z -6.2, then -90 after 40 more, so the swing stops
		// at 90; at z 0 it is back at 0, and from z -9.8, the other side, it turns to +90.
		Place (-26, -6.2f, 20);
		Assert.InRange (Yaw (door), -42f, -38f);
		Run ("frames 40");
		Assert.InRange (Yaw (door), -90.5f, -89.5f);
		Place (-26, 0, 50);
		Assert.InRange (Yaw (door), -0.5f, 0.5f);
		Place (-26, -9.8f, 60);
		Assert.InRange (Yaw (door), 89.5f, 90.5f);
	}

	[Fact]
	public void RoofHidesWhileThePlayerIsInsideInCameraState0 () {
		EnterLevel ();
		GameObject roof = Obj ("Roof");
		Renderer[] renderers = roof.GetComponentsInChildren<Renderer> ();
		// Index 1 takes the Roof's second BoxCollider as its solid box, so this depends on the
		// component order in the scene.
		BoxCollider solid = roof.GetComponents<BoxCollider> ()[1];
		string zoomIn = At ("ZoomIn"), zoomOut = At ("ZoomOut");
		// Zoomed in, standing inside at (-21, -8) leaves all three renderers on and the box solid;
		// zooming back out to the first step hides them and turns the box off.
		Tap (zoomIn, "Ended");
		Place (-21, -8);
		Assert.Equal (3, renderers.Count (r => r.enabled));
		Assert.True (solid.enabled);
		Tap (zoomOut, "Ended");
		Assert.Equal (0, renderers.Count (r => r.enabled));
		Assert.False (solid.enabled);
		// Walking out to (-21, -2) shows the roof and makes the box solid with no zoom change.
		Place (-21, -2);
		Assert.Equal (3, renderers.Count (r => r.enabled));
		Assert.True (solid.enabled);
		// Zoomed in while inside: the roof shows again; leaving makes its box solid again.
		Place (-21, -8);
		Tap (zoomIn, "Ended");
		Assert.Equal (3, renderers.Count (r => r.enabled));
		Place (-21, -2);
		Assert.True (solid.enabled);
	}

	[Fact]
	public void ChestDropsCoinsOnceAndTheCoinsClearUp () {
		EnterLevel ();
		// Standing at (-30, -6) drops one SmallCoinsDrop1 clone at the chest's
		// TreasureCreatePoint, within 0.01.
		Place (-30, -6);
		GameObject drop = Obj ("SmallCoinsDrop1(Clone)");
		Alive (drop);
		Near (Obj ("TreasureSmall").transform.Find ("TreasureCreatePoint").position, drop.transform.position, 0.01f);
		GameObject angles = Obj ("Angles1"), coin = Obj ("Coin"), rising = Obj ("CoinsItems"), gold = Obj ("Gold1");
		float risingY = rising.transform.position.y;
		// Stepping away and back must not drop more coins: a single CoinsDropDestroy_Script
		// exists.
		Place (-30, -3);
		Place (-30, -6);
		Assert.Single (Object.FindObjectsOfType<CoinsDropDestroy_Script> ());

		// With the four frames of the two Place calls, Angles1 and the drop are still there about
		// 294 frames after the drop and gone by about 304.
		Run ("frames 290");
		Alive (angles);
		Alive (drop);
		Run ("frames 10");
		Gone (angles);
		Gone (drop);

		// Before the next 10 frames the Coin is still there, CoinsItems has risen over 1 unit and
		// Gold1's timer is off; after them the coin is gone, Gold1 is timed, and CoinsItems is
		// renamed Trash and parked at ItemWait.
		Run ("frames 290");
		Alive (coin);
		Assert.False (gold.GetComponent<SmallItems_Script> ().timerDestroy);
		Assert.Equal ("CoinsItems", rising.name);
		Assert.True (rising.transform.position.y > risingY + 1);
		Run ("frames 10");
		Gone (coin);
		Assert.True (gold.GetComponent<SmallItems_Script> ().timerDestroy);
		Assert.Equal ("Trash", rising.name);
		Near (Obj ("ItemWait").transform.position, rising.transform.position, 0.01f);
		// Both golds outlast 50 frames of their timer but not 1150, while the Trash object stays.
		Run ("frames 50");
		Alive (gold);
		Run ("frames 1100");
		Gone (gold);
		Gone (Obj ("Gold2"));
		Alive (rising);
	}

	[Fact]
	public void WorldClockTicksASecondAFrameAndDimsItsLight () {
		EnterLevel ();
		TextMesh clock = Get<TextMesh> ("WorldTime");
		// EnterLevel's two frames already show second 1, and seconds are not zero-padded. With 2 +
		// 58 + 1 = 61 frames run, the intensity range is 1 - 0.00061 within half a step of
		// 0.00001.
		Assert.Equal ("12:00:1", clock.text);
		Run ("frames 58");
		Assert.Equal ("12:00:59", clock.text);
		Run ("frames 1");
		Assert.Equal ("12:01:0", clock.text);
		Assert.InRange (Get<Light> ("WorldTime").intensity, 1f - 61.5f * 0.00001f, 1f - 60.5f * 0.00001f);
	}

	[Fact]
	public void FarSceneryIsSwitchedOffAndBackOn () {
		EnterLevel ();
		ObjectsControl_Script control = Player.GetComponent<ObjectsControl_Script> ();
		GameObject crate = Obj ("Crate"), tree = Obj ("Tree"), jump = Obj ("JumpHigh1");
		GameObject farCrate = control.distanceSmall.Single (o => o.name == "FarCrate");
		GameObject farTree = control.distanceMedium.Single (o => o.name == "FarTree");
		GameObject farJump = control.jumpColls.Single (o => o.name == "FarJump");
		Assert.True (crate.activeSelf && tree.activeSelf && jump.activeSelf);
		Assert.False (farCrate.activeSelf || farTree.activeSelf || farJump.activeSelf);
		// 78 units from the Crate and the Tree: past the small distance, within the medium one.
		Place (0, -90, 1);
		Assert.False (crate.activeSelf);
		Assert.True (tree.activeSelf);
		Assert.False (jump.activeSelf);
		Assert.True (farCrate.activeSelf && farTree.activeSelf && farJump.activeSelf);
		Place (0, 0, 1);
		Assert.True (crate.activeSelf && tree.activeSelf && jump.activeSelf);
		Assert.False (farCrate.activeSelf || farTree.activeSelf || farJump.activeSelf);
	}

	[Fact]
	public void PlayerAnimationFollowsWeaponAndSticks () {
		EnterLevel ();
		Assert.Equal ("isIdleOnly", PlayerAnimation ());
		// Dragging the move stick 40 pixels up walks with no weapon at first; 50 more frames of
		// walking put the Katana in hand and change the walk pose.
		HoldAt (At ("MoveFrame", 0, 40), 10);
		Assert.Null (Weapons.holdWeaponType);
		Assert.Equal ("isWalkingOnly", PlayerAnimation ());
		Run ("frames 50");
		Assert.Equal ("Katana", Weapons.holdWeaponType.name);
		Assert.Equal ("isHoldingGunWalking", PlayerAnimation ());
		// A bare touch lifts the finger, giving the idle pose with the weapon; the rotate stick
		// then swings the katana.
		Run ("touch", "frames 1");
		Assert.Equal ("isHoldingGunIdle", PlayerAnimation ());
		HoldAt (At ("RotateFrame", 0, 40), 5);
		Assert.Equal ("isMeleeHitting", PlayerAnimation ());
		Run ("touch", "frames 1");
		Assert.Equal ("isHoldingGunIdle", PlayerAnimation ());
	}

	[Fact]
	public void InfoBarOpensShowsAndClosesAfter5sAndPromptsGoOffAfter2s () {
		EnterLevel ();
		GameObject scroll = Obj ("InfoBar").transform.Find ("InfoScroll").gameObject;
		Animator bar = Get<Animator> ("InfoBar");
		Image blue = Get<Image> ("Ammo_Blue"), red = Get<Image> ("Ammo_Red");
		Assert.False (scroll.activeSelf);
		// Taking the katana opens the bar. Ammo_Blue stays on for 118 frames (1 + 117) and is off
		// by 124.
		Place (0, 3.5f, 1);
		Assert.True (scroll.activeSelf);
		Assert.True (bar.GetBool ("OpenScroll"));
		Assert.Equal ("WEAPON TAKEN", TextOf ("Info_Text"));
		Assert.True (blue.enabled);
		Run ("frames 117");
		Assert.True (blue.enabled);
		Run ("frames 6");
		Assert.False (blue.enabled);
		string rotate = At ("RotateFrame", 0, 40);
		// One frame of touch fires once; Ammo_Red is on at 117 frames and off by 123.
		Run ("touch " + rotate + " Began", "frames 1", "touch");
		Assert.True (red.enabled);
		Run ("frames 116");
		Assert.True (red.enabled);
		Run ("frames 6");
		Assert.False (red.enabled);
		// Counting from the weapon taken, 1 + 117 + 6 + 1 + 116 + 6 + 50 = 297 frames still show
		// the bar and its text; by 303 it is closed with empty text.
		Run ("frames 50");
		Assert.Equal ("WEAPON TAKEN", TextOf ("Info_Text"));
		Assert.True (scroll.activeSelf);
		Run ("frames 6");
		Assert.Equal ("", TextOf ("Info_Text"));
		Assert.False (scroll.activeSelf);
		Assert.False (bar.GetBool ("OpenScroll"));
	}

	[Fact]
	public void ZType1HopsWaitsAndTwoHandgunHitsBurstAndRespawnIt () {
		BuyPack ();
		EnterLevel ();
		Transform z = Obj ("Z_Type1").transform;
		Z_Type1_Script zombie = z.GetComponent<Z_Type1_Script> ();
		// After 20 frames the height is read as the hop's top; 30 frames later it must be
		// unchanged.
		Run ("frames 20");
		float hop = z.position.y;
		Run ("frames 30");
		Assert.Equal (hop, z.position.y, 3);

		// At (-9, 6) the bought handgun comes into hand.
		Place (-9, 6, 1);
		Assert.Equal ("Handgun", Weapons.holdWeaponType.name);
		// Turned south by the rotate stick; its first dart goes north, where the player faced.
		Place (0, -10, 1);
		string south = At ("RotateFrame", 0, -40);
		HoldAt (south, 20);
		Run ("touch", "frames 1");
		// Twenty frames of holding south land no hit: ZLife stays 10 and the hop has not
		// restarted.
		Assert.Equal (10, zombie.ZLife);
		Assert.Equal (hop, z.position.y, 3);

		// Two quick taps: the first dart restarts the hop, the second still meets the rising body.
		Tap (south, "Began");
		// The first hit halves ZLife from 10 and leaves a blood puff; the second bursts it, so
		// ZLife is 10 again, an explosion and a Head clone tagged JumpHighCollision appear, and
		// the zombie stands on one of the twenty restart points.
		Assert.Equal (5, zombie.ZLife);
		Assert.True (z.position.y > hop + 0.1f);
		Alive (Obj ("Z_BloodPuff(Clone)"));
		Tap (south, "Began");
		Assert.Equal (10, zombie.ZLife);
		Alive (Obj ("Z_Explosion01(Clone)"));
		Assert.Equal ("JumpHighCollision", Obj ("Head(Clone)").tag);
		Assert.Contains (Enumerable.Range (1, 20).Select (i => Obj ("Z_Restart" + i).transform.position),
			p => Vector3.Distance (p, z.position) < 0.01f);

		// The first hop: 12 frames of 7/60 up, 1.4.
		Assert.InRange (hop, 1.35f, 1.45f);
	}

	[Fact]
	public void MarkerBobsCylinderSpinsParticlesFollowThePlayerAndThePlayerClimbsAndSlides () {
		EnterLevel ();
		Transform arrow = Obj ("ArrowMarker").transform, cylinder = Obj ("HollowCylinder").transform;
		Transform restart = Obj ("Z_Restart20").transform;
		Quaternion spin = cylinder.localRotation;
		// After 58 frames the marker is between 4.1 and 4.25 high and the cylinder has turned
		// about 30 degrees; 60 frames later the marker is down to 2.95 to 3.1.
		Run ("frames 58");
		Assert.InRange (arrow.position.y, 4.1f, 4.25f);
		Assert.InRange (Quaternion.Angle (spin, cylinder.localRotation), 28.5f, 30.5f);
		Run ("frames 60");
		Assert.InRange (arrow.position.y, 2.95f, 3.1f);

		ParticleSystem particles = Get<ParticleSystem> ("Particles_OnOff");
		// The particles play only while the player stands at (-4, -6), not at (-4, -2).
		Place (-4, -6);
		Assert.True (particles.isPlaying);
		Place (-4, -2);
		Assert.False (particles.isPlaying);

		// The climb lifts the player to 0.55 to 0.85 at (-8, -6) and 0.85 to 1.05 at (-16, -6);
		// Z_Restart20 follows to x 45 at the player's height and z.
		Place (-8, -6, 10);
		Assert.InRange (Player.transform.position.y, 0.55f, 0.85f);
		Place (-16, -6, 20);
		Assert.InRange (Player.transform.position.y, 0.85f, 1.05f);
		Near (new Vector3 (45, Player.transform.position.y, -6), restart.position, 0.01f);
		// Over 30 frames at (-12, -7.2) the player slides 0.6 to 0.8 off x -12 while z stays -7.2,
		// and Z_Restart20 follows at height 0.
		Place (-12, -7.2f, 30);
		Assert.InRange (Mathf.Abs (Player.transform.position.x + 12), 0.6f, 0.8f);
		Assert.Equal (-7.2f, Player.transform.position.z, 2);
		Near (new Vector3 (45, 0, -7.2f), restart.position, 0.01f);
	}

	[Fact]
	public void BulletDecalSmokesASecondUsedSmokeGoesIn10sAndWoodBatStrikeFliesAndClashes () {
		BuyPack ();
		EnterLevel ();
		Place (-9, 6, 1);
		// One tap fires once: the counter reads Bamboo 19, and a BulletSmoke clone lies 29 to 30
		// along z; with the tap's two frames it lasts past 60 frames and is gone by 64.
		Tap (At ("RotateFrame", 0, 40), "Began");
		Assert.Equal ("Bamboo 19", TextOf ("Ammo_Text"));
		GameObject smoke = Obj ("BulletSmoke(Clone)");
		Alive (smoke);
		Assert.InRange (smoke.transform.position.z, 29, 30);
		Run ("frames 58");
		Alive (smoke);
		Run ("frames 4");
		Gone (smoke);

		GameObject bulletSmoke = Obj ("BulletSmoke");
		// The template marked Used remains after 594 frames and is gone after 602.
		Run ("click BulletSmoke Used", "frames 594");
		Alive (bulletSmoke);
		Run ("frames 8");
		Gone (bulletSmoke);

		// Nothing in the game throws a WoodBatStrike; this test throws one, as a bat would, at an attacking zombie.
		Player.transform.position = new Vector3 (5, 0, 0);
		BodyAction_Script body = null;
		for (int i = 0; i < 400 && (body == null || body.bodyState != BodyState.attack); i++) {
			Run ("frames 1");
			body = Object.FindObjectsOfType<BodyAction_Script> ().FirstOrDefault ();
		}
		Assert.Equal (BodyState.attack, body.bodyState);
		// The clash comes while the swing is on its way forward again, past its back limit.
		Transform pivot = body.transform.Find ("MainPivot/Hips/Body");
		// The body's local rotation x must fall below -0.29 before the 3 extra frames.
		RunUntil (() => pivot.localRotation.x < -0.29f, 60);
		Run ("frames 3");
		GameObject template = Obj ("WoodBatStrike");
		Transform enemHit = body.transform.Find ("MainPivot/Hips/Body/LeftShoulder/EnemHit");
		// The copy at EnemHit is gone within 2 frames and the attack goes on; the one at (0, 5,
		// -30) moves 0.1 to 0.4 along z and is gone 5 frames later.
		var clash = (GameObject)Object.Instantiate (template, enemHit.position, Quaternion.identity);
		var flying = (GameObject)Object.Instantiate (template, new Vector3 (0, 5, -30), Quaternion.identity);
		clash.GetComponent<WoodBatStrike_Script> ().used = 1;
		flying.GetComponent<WoodBatStrike_Script> ().used = 1;
		Run ("frames 2");
		Gone (clash);
		Alive (flying);
		Assert.Equal (BodyState.attack, body.bodyState);
		Assert.InRange (flying.transform.position.z, -29.9f, -29.6f);
		Run ("frames 5");
		Gone (flying);
		// The attack still ends by itself: within 120 frames the body is idle.
		RunUntil (() => body.bodyState == BodyState.idle, 120);
		Assert.Equal (BodyState.idle, body.bodyState);
	}
}
