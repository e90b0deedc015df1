/*
 * Checks the numbers behind the level jobs: how much a refill adds to each owned weapon and how
 * much life a dart or a katana strike takes from each zombie type.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: refills, and damage by weapon and zombie type.</summary>
public class RuleTests : GameTest {
	public RuleTests () { EnterLevel (); }

	[Fact]
	public void ARefillAddsAFullLoadToEveryOwnedWeaponWithNoCap () {
		Repurchase ();
		Place (0, 4); Place (-9, 6); Place (-18, 6);
		Hold ("RotateHandle", 33);
		Run ("touch", "frames 1");
		Assert.Equal (5, Weapons.GrenadeAmount);
		Place (-6, 6);
		// Katana 100 becomes 200, handgun 20 becomes 40 and bombs 5 become 11, so each refill adds
		// a full load with no cap.
		Assert.Equal (new[] { 200, 40, 11 }, new[] { Weapons.KatanaLife, Weapons.HandAmmo, Weapons.GrenadeAmount });
		// The dragon sword was never picked up, so its 20 is untouched.
		Assert.Equal (20, Weapons.DragonSwordLife);
	}

	[Fact]
	public void HandgunDartsTakeFiveAndStrikesTenFromAWalker () {
		Repurchase ();
		Place (-9, 6);
		Place (5, 0);
		ZWalkers_Script walker = Obj ("Level_1_Enemy").GetComponentsInChildren<ZWalkers_Script> ().Single ();
		Stick ("RotateHandle", 0, 60);
		RunUntil (() => walker.ZLife != 10, 60);
		// One dart takes a walker from 10 to 5.
		Assert.Equal (5, walker.ZLife);
		Run ("touch", "frames 1");
		Place (0, 4);
		Place (5, 0, 60);
		Stick ("RotateHandle", 0, 60);
		RunUntil (() => walker.ZLife != 5, 600);
		// One katana strike takes the remaining 5 and more, leaving life at or below zero.
		Assert.True (walker.ZLife <= 0);
	}

	[Fact]
	public void AType1ZombieTakesFiveFromAHandgunDart () {
		Repurchase ();
		Place (-9, 6);
		Place (0, -10);
		Z_Type1_Script type1 = Get<Z_Type1_Script> ("Z_Type1");
		Stick ("RotateHandle", 0, -60);
		RunUntil (() => type1.ZLife != 10, 60);
		Assert.Equal (5, type1.ZLife);
	}
}
