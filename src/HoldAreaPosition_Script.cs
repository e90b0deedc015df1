/*
 * Moves the HoldArea object each frame onto either the ChestHold or the RightHandHold anchor, and
 * leaves it in place once releaseHold is set. The public methods switch between those anchors.
 * HoldMelee also primes firing on the joystick script for Grenade and Shuriken, ReleaseHoldWeapon
 * throws the held Grenade or Shuriken, and EnableStrike spawns a timed strike object at
 * StrikeLocation for the held melee weapon. Weapon choice and remaining uses come from
 * Player_WeapControl_Script, matched by the held object's name, and each strike path clears the
 * joystick firing flag and the striking flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoldAreaPosition_Script : MonoBehaviour
{
	GameObject info_Text;
	TD_Info tD_Info;

	GameObject audioManager;
	Audio_Script audio_Script;

	GameObject player;
	Vector3 playerPosition;
	PlayerJoystick_Script playerJoystick_Script;
	Player_WeapControl_Script player_WeapControl_Script;
	
	GameObject holdArea;

	GameObject chestHold;
	GameObject rightHandHold;

	public Animator playerAnimator;

	/// <summary>
	/// True while the held weapon follows the right hand anchor instead of the chest anchor.
	/// </summary>
	public bool holdingOnHand;

	/// <summary>
	/// When true, Update stops moving HoldArea.
	/// </summary>
	public bool releaseHold;

	public bool striking;

	void Start()
	{
		info_Text = GameObject.Find ("Info_Text");
		tD_Info = info_Text.GetComponent<TD_Info>();

		// Without an AudioManager, audio_Script stays null and every swing sound below is skipped.
		if (GameObject.Find ("AudioManager") != null) {
			audioManager = GameObject.Find ("AudioManager");
			audio_Script = audioManager.GetComponent<Audio_Script> ();
		} 
		else {
			audioManager = null;
			audio_Script = null; //Level Select level
		}

		player = GameObject.FindWithTag("Player");
		playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();
		player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script> ();

		holdArea = GameObject.Find ("HoldArea");

		chestHold = GameObject.Find ("ChestHold");
		rightHandHold = GameObject.Find ("RightHandHold");

		playerAnimator = player.GetComponent<Animator>();

		holdingOnHand = false;

		releaseHold = false;

		striking = false;
	}
	

    void Update()
    {
		// While releaseHold is true, the area keeps its last position and rotation instead of
		// tracking an anchor.
		if (!releaseHold)
		{
			if (!holdingOnHand)
			{
				holdArea.transform.position = chestHold.transform.position;
				holdArea.transform.rotation = chestHold.transform.rotation;

			}
			else if (holdingOnHand)
			{
				holdArea.transform.position = rightHandHold.transform.position;
				holdArea.transform.rotation = rightHandHold.transform.rotation;
			}
		}
	}


	public void HoldMelee() 
	{
		holdingOnHand = true;
		releaseHold = false;

		// Only Grenade and Shuriken set firing, and only from 0, so an existing nonzero firing
		// value is left alone.
		if (player_WeapControl_Script.holdWeaponType.name == "Grenade")
		{
			if (playerJoystick_Script.firing == 0) playerJoystick_Script.firing = 1;
		}
		else if (player_WeapControl_Script.holdWeaponType.name == "Shuriken")
		{
			if (playerJoystick_Script.firing == 0) playerJoystick_Script.firing = 1;
		}

	}


	public void ReleaseMelee()
	{
		holdingOnHand = false;
		releaseHold = false;
	}


	public void ReleaseHoldWeapon()
	{
		// Does nothing unless a weapon is in the hand, so repeat calls cannot release twice.
		// Afterwards releaseHold freezes HoldArea until HoldMelee, ReleaseMelee or HoldBallistic
		// clears it.
		if (holdingOnHand)
		{
			holdingOnHand = false;
			releaseHold = true;

			if (player_WeapControl_Script.holdWeaponType.name == "Grenade")
			{
				player_WeapControl_Script.holdWeaponType.gameObject.GetComponent<Grenade_Script>().Release_Grenade();
			}
			else if (player_WeapControl_Script.holdWeaponType.name == "Shuriken")
			{
				player_WeapControl_Script.holdWeaponType.gameObject.GetComponent<Shuriken_Script>().Release_Shuriken();
			}
		}
	}


	public void HoldBallistic() 
	{
		releaseHold = false;
		holdingOnHand = false;
	}


	public void EnableStrike() {
		// StrikeLocation supplies the spawn position and rotation for every strike below.
		GameObject strikeLocation = GameObject.Find ("StrikeLocation");

		if (player_WeapControl_Script.holdWeaponType.name == "DragonSword")
		{
			// Each branch spends one use only when uses remain. At 0 it shows the out-of-ammo
			// message instead, and either way firing and striking are reset and the count display
			// is refreshed.
			if (player_WeapControl_Script.DragonSwordLife > 0)
			{
				GameObject dragonStrike;
				dragonStrike = GameObject.Find ("DragonStrike");
								
				// The clone is copied from the scene object named DragonStrike, renamed, moved
				// forward repeatedly and given 0.8 s to live.
				GameObject dragonStrikeClone = Instantiate (dragonStrike,
																strikeLocation.transform.position,
																strikeLocation.transform.rotation) as GameObject;
				dragonStrikeClone.name = "DragonStrikeClone";

				Destroy (dragonStrikeClone, 0.8f);
				
				dragonStrikeClone.GetComponent<DragonStrike_Script>().InvokeRepeating("MoveForward", 0, .001f);
				dragonStrikeClone.GetComponent<DragonStrike_Script>().EnableEmission();
				
				player_WeapControl_Script.DragonSwordLife = (player_WeapControl_Script.DragonSwordLife) - 1;

				// audio_Script is null when no AudioManager exists; then no sound plays.
				if (audio_Script != null) audio_Script.Play_MeleeSwingSound();
			}
			else
			{
				tD_Info.Show_OutOfAmmo();
			}
			
			playerJoystick_Script.firing = 0;
			striking = false;

			player_WeapControl_Script.ShowAmount();
		}

		if (player_WeapControl_Script.holdWeaponType.name == "Sword")
		{
			if (player_WeapControl_Script.SwordLife > 0)
			{
				GameObject heavyStrike;
				heavyStrike = GameObject.Find ("HeavyStrike");
				
				GameObject heavyStrikeClone = Instantiate (heavyStrike,
															strikeLocation.transform.position,
															strikeLocation.transform.rotation) as GameObject;
				heavyStrikeClone.name = "HeavyStrikeClone";
				
				heavyStrikeClone.GetComponent<HeavyStrike_Script>().InvokeRepeating("MoveForward", 0, .001f);
				
				Destroy (heavyStrikeClone, 0.6f);
				
				player_WeapControl_Script.SwordLife = (player_WeapControl_Script.SwordLife) - 1;

				if (audio_Script != null) audio_Script.Play_MeleeSwingSound();
			}
			else
			{
				tD_Info.Show_OutOfAmmo();
			}
			
			playerJoystick_Script.firing = 0;
			striking = false;

			player_WeapControl_Script.ShowAmount();
		}

		// The Katana and MetalBar checks form one if/else chain, separate from the DragonSword and
		// Sword checks. Since the names differ, at most one branch runs per call.
		if (player_WeapControl_Script.holdWeaponType.name == "Katana")
		{
			if (player_WeapControl_Script.KatanaLife > 0)
			{
				GameObject metalBarStrike;
				metalBarStrike = GameObject.Find ("MetalBarStrike");

				GameObject metalBarStrikeClone = Instantiate (metalBarStrike,
															strikeLocation.transform.position,
															strikeLocation.transform.rotation) as GameObject;
				metalBarStrikeClone.name = "MetalBarStrikeClone";
				
				metalBarStrikeClone.GetComponent<MetalBarStrike_Script>().InvokeRepeating("MoveForward", 0, .001f);
				
				// Lifetimes differ per weapon: 0.8 s for DragonSword, 0.6 s for Sword, and 0.1 s
				// for Katana and MetalBar.
				Destroy (metalBarStrikeClone, 0.1f);
				
				player_WeapControl_Script.KatanaLife = (player_WeapControl_Script.KatanaLife) - 1;

				if (audio_Script != null) audio_Script.Play_MeleeSwingSound();
			}
			else
			{
				tD_Info.Show_OutOfAmmo();
			}
			
			playerJoystick_Script.firing = 0;
			striking = false;

			player_WeapControl_Script.ShowAmount();
		}
		else
		if (player_WeapControl_Script.holdWeaponType.name == "MetalBar")
		{
			if (player_WeapControl_Script.MetalBarLife > 0)
			{
				GameObject heavyStrike;
				heavyStrike = GameObject.Find ("MetalBarStrike");
				
				GameObject heavyStrikeClone = Instantiate (heavyStrike,
															strikeLocation.transform.position,
															strikeLocation.transform.rotation) as GameObject;
				heavyStrikeClone.name = "MetalBarStrikeClone";
				
				heavyStrikeClone.GetComponent<HeavyStrike_Script>().InvokeRepeating("MoveForward", 0, .001f);
				
				Destroy (heavyStrikeClone, 0.1f);
				
				player_WeapControl_Script.MetalBarLife = (player_WeapControl_Script.MetalBarLife) - 1;

				if (audio_Script != null) audio_Script.Play_MeleeSwingSound();
			}
			else
			{
				tD_Info.Show_OutOfAmmo();
			}

			playerJoystick_Script.firing = 0;
			striking = false;

			player_WeapControl_Script.ShowAmount();
		}
	}


}
