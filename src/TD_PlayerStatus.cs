/*
 * Tracks the player's life and pickups by reacting to trigger contacts with objects identified by
 * name. "EnemHit" costs one life, with a three-second guard against repeated hits, and "FirstAid"
 * adds 50. Weapon pickups are parented under "HoldArea" and registered with
 * Player_WeapControl_Script, and all weapons except the Katana need the weapons pack bought.
 * "FullAmmo" refills ammo, and the "Level1" to "Level10" markers start a level and wake its
 * enemies. The flag playerIsHit is shared by StartPlayerDamageDeduction, the AlarmType01 coroutine
 * and OnTriggerExit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class TD_PlayerStatus : MonoBehaviour {

	GameObject audioManager;
	Audio_Script audio_Script;
	ObjectsControl_Script objectsControl_Script;
	RedBlue_Script redBlue_Script;
	GameGod_Script gameGod_Script;
	GameObject info_Text;
	TD_Info tD_Info;
	GameObject levelManager;
	TD_LevelManager tD_LevelManager;

	/// <summary>
	/// Starts at 10 in Start; each counted enemy hit takes one and each FirstAid adds 50, with no
	/// upper limit.
	/// </summary>
	public int playerLife;
	public int GoldCoins;
	/// <summary>
	/// True from a counted enemy hit until AlarmType01 ends three seconds later or the player
	/// leaves an "EnemHit" trigger; while it is true, further hits cost nothing.
	/// </summary>
	public bool playerIsHit;
	public bool GAMEENDED;

	GameObject redSkull;
	GameObject redSkullArea;
	/// <summary>
	/// Scale of the scene's RedSkull, read once at Start; every spawned skull is twice this size.
	/// </summary>
	Vector3 redSkullScale;


	/// <summary>
	/// Scene lookups here assume the named objects exist; only AudioManager and GameGod are allowed
	/// to be absent: without AudioManager no sound is played, and GameGod is still used unchecked.
	/// </summary>
	void Start () {

		if (GameObject.Find ("AudioManager") != null) {
			audioManager = GameObject.Find ("AudioManager");
			audio_Script = audioManager.GetComponent <Audio_Script> ();
		} else {
			audioManager = null;
			audio_Script = null;
		}
			


		objectsControl_Script = GetComponent <ObjectsControl_Script> ();

		redBlue_Script = GameObject.Find ("RedBlueControl").GetComponent <RedBlue_Script> ();

		if (GameObject.Find ("GameGod") != null) {
			gameGod_Script = GameObject.Find ("GameGod").GetComponent <GameGod_Script> ();
		} else {
			gameGod_Script = null;
		}


		info_Text = GameObject.Find ("Info_Text");
		tD_Info = info_Text.GetComponent <TD_Info> ();

		levelManager = GameObject.Find ("LevelManager");
		tD_LevelManager = levelManager.GetComponent <TD_LevelManager>();

		playerLife = 10;
		ShowHealth ();

		GoldCoins = 0;

		playerIsHit = false;

		GAMEENDED = false;
		redSkull = GameObject.Find ("RedSkull");
		redSkullArea = GameObject.Find ("RedSkull_Area");
		redSkullScale = redSkull.transform.localScale;


	}

	/// <summary>
	/// The checks run on the collider's name: the enemy, first-aid and level blocks are separate
	/// ifs, while the weapons and FullAmmo share one if-else chain.
	/// </summary>
	void OnTriggerEnter (Collider other) {

		//==========COLLIDED WITH ENEMY TYPE 01=========<>
		if (other.gameObject.name == "EnemHit") {
			
			StartPlayerDamageDeduction (other);

			// Runs on every "EnemHit" contact, including those that StartPlayerDamageDeduction
			// ignores while playerIsHit is set.
			redBlue_Script.Show_StatusRed ();

		}

		//==========COLLECT FIRST AID=========<>
		if (other.gameObject.name == "FirstAid") {

			redBlue_Script.Show_StatusBlue ();

			if (audio_Script != null) audio_Script.HarpSound_Play ();
			// Taken out of distanceSmall before the Destroy below, so the list is not left holding
			// a destroyed object.
			objectsControl_Script.distanceSmall.Remove (other.gameObject);
			DestroyHollowCylinder (other.gameObject);

			// Example: at 7 life, a FirstAid raises it to 57.
			playerLife += 50;
			ShowHealth ();

			tD_Info.Show_HealthFull ();

			Destroy (other.gameObject);
		}

		//==========COLLIDED WITH WEAPON=========<>
		if (other.gameObject.name == "Handgun") {
			// Weapon pickups need the weapons pack bought; otherwise the player only sees the
			// Requires_IAP notice and the weapon stays where it is.
			if (gameGod_Script.Pack_Weapons_Bought) {
				// The used flag marks a weapon already collected, so touching it again once it is
				// held in HoldArea does nothing.
				if (!other.gameObject.GetComponent<HandGun_Script> ().used) {

					redBlue_Script.Show_AmmoBlue ();

					objectsControl_Script.distanceSmall.Remove (other.gameObject);
					tD_Info.WeaponAddedToInv ();

					other.gameObject.GetComponent<HandGun_Script> ().used = true;
					// The weapon is flagged, its colliders are adjusted and its marker cylinder is
					// removed before SetUpWeapons moves it into the hold area.
					Check_If_DestroyColliders (other.gameObject);
					DestroyHollowCylinder (other.gameObject);

					GetComponent <Player_WeapControl_Script> ().has_HANDGUN = true;
					SetUpWeapons (other.gameObject);

				}//END OF USED
			} else {
				tD_Info.Requires_IAP ();
			}

		} else if (other.gameObject.name == "DragonSword") {
			if (gameGod_Script.Pack_Weapons_Bought) {
				if (!other.gameObject.GetComponent<DragonSword_Script> ().used) {

					redBlue_Script.Show_AmmoBlue ();

					objectsControl_Script.distanceSmall.Remove (other.gameObject);
					tD_Info.WeaponAddedToInv ();


					other.gameObject.GetComponent<DragonSword_Script> ().used = true;
					Check_If_DestroyColliders (other.gameObject);
					DestroyHollowCylinder (other.gameObject);

					GetComponent <Player_WeapControl_Script> ().has_DRAGONSWORD = true;
					SetUpWeapons (other.gameObject);

				}//END OF USED
			} else {
				tD_Info.Requires_IAP ();
			}

		} else if (other.gameObject.name == "Sword") {
			if (gameGod_Script.Pack_Weapons_Bought) {
				if (!other.gameObject.GetComponent<Sword_Script> ().used) {

					redBlue_Script.Show_AmmoBlue ();

					objectsControl_Script.distanceSmall.Remove (other.gameObject);
					tD_Info.WeaponAddedToInv ();


					other.gameObject.GetComponent<Sword_Script> ().used = true;
					Check_If_DestroyColliders (other.gameObject);
					DestroyHollowCylinder (other.gameObject);

					GetComponent <Player_WeapControl_Script> ().has_SWORD = true;
					SetUpWeapons (other.gameObject);

				}//END OF USED
			} else {
				tD_Info.Requires_IAP ();
			}

		} else if (other.gameObject.name == "Katana") {
			// The Katana has no weapons-pack check, so it can be picked up without the purchase.
			if (!other.gameObject.GetComponent<Katana_Script> ().used) {

				redBlue_Script.Show_AmmoBlue ();

				objectsControl_Script.distanceSmall.Remove (other.gameObject);
				tD_Info.WeaponAddedToInv ();

				other.gameObject.GetComponent<Katana_Script> ().used = true;
				Check_If_DestroyColliders (other.gameObject);
				DestroyHollowCylinder (other.gameObject);

				GetComponent <Player_WeapControl_Script> ().has_KATANA = true;
				SetUpWeapons (other.gameObject);
			}//END OF USED

		} else if (other.gameObject.name == "Mines") {
			if (gameGod_Script.Pack_Weapons_Bought) {
				if (!other.gameObject.GetComponent<Mines_Script> ().used) {

					redBlue_Script.Show_AmmoBlue ();

					objectsControl_Script.distanceSmall.Remove (other.gameObject);
					tD_Info.WeaponAddedToInv ();

					other.gameObject.GetComponent<Mines_Script> ().used = true;
					Check_If_DestroyColliders (other.gameObject);
					DestroyHollowCylinder (other.gameObject);

					GetComponent <Player_WeapControl_Script> ().has_MINE = true;
					SetUpWeapons (other.gameObject);
				}//END OF USED
			} else {
				tD_Info.Requires_IAP ();
			}

		} else if (other.gameObject.name == "Grenade") {
			if (gameGod_Script.Pack_Weapons_Bought) {
				if (!other.gameObject.GetComponent<Grenade_Script> ().used) {

					redBlue_Script.Show_AmmoBlue ();

					objectsControl_Script.distanceSmall.Remove (other.gameObject);
					tD_Info.WeaponAddedToInv ();

					other.gameObject.GetComponent<Grenade_Script> ().used = true;
					Check_If_DestroyColliders (other.gameObject);
					DestroyHollowCylinder (other.gameObject);

					GetComponent <Player_WeapControl_Script> ().has_GRENADE = true;
					SetUpWeapons (other.gameObject);
				}//END OF USED
			} else {
				tD_Info.Requires_IAP ();
			}

		} else if (other.gameObject.name == "Shuriken") {
			if (gameGod_Script.Pack_Weapons_Bought) {
				if (!other.gameObject.GetComponent<Shuriken_Script> ().used) {

					redBlue_Script.Show_AmmoBlue ();

					objectsControl_Script.distanceSmall.Remove (other.gameObject);
					tD_Info.WeaponAddedToInv ();

					other.gameObject.GetComponent<Shuriken_Script> ().used = true;
					Check_If_DestroyColliders (other.gameObject);
					DestroyHollowCylinder (other.gameObject);

					GetComponent <Player_WeapControl_Script> ().has_SHURIKEN = true;
					SetUpWeapons (other.gameObject);
				}//END OF USED
			} else {
				tD_Info.Requires_IAP ();
			}
		}




		//==========COLLIDED WITH AMMO=========<<
		else if (other.gameObject.name == "FullAmmo") {
			if (GetComponent <Player_WeapControl_Script> ().HoldingWeapons.Count > 0) {

				redBlue_Script.Show_AmmoBlue ();

				objectsControl_Script.distanceSmall.Remove (other.gameObject);
				tD_Info.AmmoFull ();
				RepairWeapons (other.gameObject);
			} else if (GetComponent <Player_WeapControl_Script> ().HoldingWeapons.Count == 0) {
				tD_Info.FindAWeaponForAmmos ();
			}


		}

		//-------------LEVEL UP---------------<<

		if (other.name == "Level1" || other.name == "Level2" || other.name == "Level3" || other.name == "Level4" || other.name == "Level5" || other.name == "Level6" || other.name == "Level7" || other.name == "Level8" || other.name == "Level9" || other.name == "Level10") {
			if (audio_Script != null) audio_Script.Play_GetHim ();
			// ShowLevel runs before ActivateEnemy, which chooses its enemy group from
			// tD_LevelManager.nowLevel.
			tD_LevelManager.ShowLevel (other.name);
			GameObject.Find ("ZCONTROL").GetComponent <TD_ZControl>().ActivateEnemy();
			Destroy (other.gameObject);
			tD_Info.Show_Level ();
		}//END OF OTHER NAME OF LEVEL

	}//END OF ONTRIGGERENTER
	/// <summary>
	/// Leaving an enemy trigger drops the hit guard at once, so re-entering can cost another life
	/// before the three seconds pass.
	/// </summary>
	void OnTriggerExit (Collider other) {
		if (other.gameObject.name == "EnemHit" && playerIsHit) {
			playerIsHit = false;
		}
	}//END OF TRIGGEREXIT

	/// <summary>
	/// Plays the harp, removes the pickup's list entry and marker cylinder, refills every held
	/// weapon through IncreaseAllAmmos, then destroys the pickup.
	/// </summary>
	private void RepairWeapons (GameObject _oth) {
		if (audio_Script != null) audio_Script.HarpSound_Play ();
		objectsControl_Script.distanceSmall.Remove (_oth.gameObject);
		DestroyHollowCylinder (_oth.gameObject);

		GetComponent <Player_WeapControl_Script> ().IncreaseAllAmmos ();

		Destroy (_oth.gameObject);
	}//END OF REPAIRWEAPON

	/// <summary>
	/// Does nothing when the object has no child named "HollowCylinder".
	/// </summary>
	public void DestroyHollowCylinder (GameObject other) {
		if (other.gameObject.transform.FindChild ("HollowCylinder") != null) {
			GameObject hollowCylinder = other.gameObject.transform.FindChild ("HollowCylinder").gameObject;
			Destroy (hollowCylinder);
		}
	}//END OF DESTROYHOLLOWCYLINDER

	/// <summary>
	/// Snaps the weapon to the position and rotation of HoldArea before parenting it, so it keeps
	/// that pose relative to the hold point. It then raises WeaponAmount and has
	/// Player_WeapControl_Script switch weapons and refresh its count.
	/// </summary>
	public void SetUpWeapons (GameObject other) {
		if (audio_Script != null) audio_Script.HarpSound_Play ();
		GetComponent<Player_WeapControl_Script>().HoldingWeapons.Add (other.gameObject);
		other.transform.position = GameObject.Find ("HoldArea").transform.position;
		other.transform.rotation = GameObject.Find ("HoldArea").transform.rotation;
		other.transform.parent = GameObject.Find ("HoldArea").transform;
		GetComponent <Player_WeapControl_Script> ().WeaponAmount++;
		GetComponent <Player_WeapControl_Script> ().ChangeWeapons_ForNewWeaps ();
		GetComponent<Player_WeapControl_Script>().ShowAmount ();
	}//END OF ADDWEAPONTOINVENTORY

	/// <summary>
	/// Grenade and Shuriken keep their colliders but disabled, Mines keeps its collider as it is,
	/// and Handgun loses its root collider but enables the box collider on its "LazerPoint_Hgun"
	/// child; any other weapon loses its collider.
	/// </summary>
	private void Check_If_DestroyColliders (GameObject other) {
		if (other.gameObject.name == "Grenade") {
			other.gameObject.GetComponent<SphereCollider> ().enabled = false;
			other.gameObject.GetComponent<SphereCollider> ().isTrigger = false;
		} else if (other.gameObject.name == "Shuriken") {
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			other.gameObject.GetComponent<BoxCollider> ().isTrigger = false;
		} else if (other.gameObject.name == "Mines") {

		} else if (other.gameObject.name == "Handgun") {
			Destroy (other.gameObject.GetComponent<Collider>());
			other.gameObject.transform.FindChild ("LazerPoint_Hgun").gameObject.GetComponent<BoxCollider> ().enabled = true;
		} else {
			Destroy (other.gameObject.GetComponent<Collider>());
		}
	}//END OF OFF_COLLIDERS


	void StartPlayerDamageDeduction(Collider oth_) {
		// The playerIsHit check makes one contact cost one life; later contacts are ignored until
		// the guard drops.
		if (oth_.gameObject.name == "EnemHit" && !playerIsHit) {
			playerIsHit = true;
			if (audio_Script != null) audio_Script.PlayerHurt ();
			CollidedTypeOneHit ();
			// A timer from an earlier hit would end this one's three seconds early.
			StopCoroutine ("AlarmType01");
			StartCoroutine ("AlarmType01");
		}
	}//END OF STARTPLAYERDAMAGEDEDUCTION

	void CollidedTypeOneHit() {
		Create_RedSkull ();
		// Example: at 1 life a hit leaves 0, so Have_Zero_Life runs; ShowHealth then leaves the
		// text at 1, because it writes only positive values.
		playerLife--;
		if (playerLife <= 0) {
			Have_Zero_Life (playerLife);
		}
		ShowHealth ();
	}//END OF COLLIDEDTYPEONEHIT

	void Create_RedSkull () {
		// The player's pitch and roll with the skull's own heading.
		Quaternion Angle = Quaternion.Euler (transform.eulerAngles.x, redSkull.transform.eulerAngles.y, transform.eulerAngles.z);
		GameObject newSkull = Instantiate (redSkull, 
			                      redSkullArea.transform.position, Angle) as GameObject;
		// Doubled from the original's scale captured at Start, so clones never compound the size.
		newSkull.transform.localScale = redSkullScale * 2.0f;

		// GoUp repeats every 0.01 seconds on the clone, and destroying the clone half a second
		// later also ends that repetition.
		newSkull.GetComponent <RedSkull_Script> ().InvokeRepeating ("GoUp", 0, 0.01f);
		Destroy (newSkull, 0.5f);
	}//END OF CREATE_REDSKULL

	void Have_Zero_Life(int playerLife) {
		// This repeats the caller's test, so a positive argument does nothing.
		if (playerLife <= 0) {
			if (audio_Script != null) audio_Script.Play_YouLostSound ();
			tD_LevelManager.YouLost ();
		}

	}//END OF HAVE_ZERO_LIFE

	/// <summary>
	/// Clones the scene's "PlayerDamage" object at the player and shows its mesh; renaming the
	/// clone keeps a later Find by "PlayerDamage" from returning it.
	/// </summary>
	void CreatePlayerDamage() {
		GameObject redFade = GameObject.Find ("PlayerDamage");
		GameObject newFade = Instantiate (redFade, transform.position, Quaternion.identity) as GameObject;
		newFade.GetComponent<MeshRenderer> ().enabled = true;
		newFade.name = "PlayerDamageClone";
	}//END OF CREATEPLAYERDAMAGE


	/// <summary>
	/// Life at zero or below is not written, so the display keeps its last positive number.
	/// </summary>
	void ShowHealth() {
		if (playerLife > 0) {
			GameObject.Find ("Health_Text").GetComponent <Text> ().text = playerLife.ToString ();
		}
	}//END OF SHOWHEALTH

	/// <summary>
	/// Started by name, so the StopCoroutine(string) call in StartPlayerDamageDeduction can stop
	/// it; it clears the guard after three seconds of scaled time.
	/// </summary>
	IEnumerator AlarmType01() {
		
		yield return new WaitForSeconds (3);

		playerIsHit = false;
	}//END OF ALARMTYPE01




}
