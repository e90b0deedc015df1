/*
 * Runs one enemy's life cycle: damage from named trigger contacts, death effects, and respawning
 * at one of twenty marker points. Start reads PlayerPrefs flags and caches scene objects found by
 * name; later code uses them without null checks, except for the audio manager. OnTriggerEnter
 * subtracts damage and calls CheckLife, and at zero or below DeadCloneParts spawns blood and
 * physics debris. Respawn_or_DontRespawn then either resets the body animation and teleports the
 * enemy, or hands it to TD_ZControl. A respawn runs through two coroutines that restore life and
 * physics after 0.5 s and a walking speed one second later.
 */
using UnityEngine;
using System.Collections;

public class ZWalkers_Script : MonoBehaviour 
{
	//To disable showing body pieces or blood effects
	bool DisableBodyParts;
	bool DisableBlood;

	//Scripts
	Audio_Script audio_Script;
	TD_ZControl tD_ZControl;
	GameObject levelManager;
	TD_LevelManager tD_levelManager;

	//Damages
	public bool paused;
	public int SlingerPower;
	public int HgPower;
	public int MgunPower; 
	public int SnipPower; 
	public int ShotPower;

	Rigidbody rigid;

	//Respawn Places
	GameObject z_Restart1;
	GameObject z_Restart2;
	GameObject z_Restart3;
	GameObject z_Restart4;
	GameObject z_Restart5;
	GameObject z_Restart6;
	GameObject z_Restart7;
	GameObject z_Restart8;
	GameObject z_Restart9;
	GameObject z_Restart10;

	GameObject z_Restart11;
	GameObject z_Restart12;
	GameObject z_Restart13;
	GameObject z_Restart14;
	GameObject z_Restart15;
	GameObject z_Restart16;
	GameObject z_Restart17;
	GameObject z_Restart18;
	GameObject z_Restart19;
	GameObject z_Restart20;

	//Game Objects
	GameObject player;

	//Living
	public int ZLife;
	public int State; // -1 = Dequeue | 0 is Dont walk | 1 is walk
	public float runSpeed;

	//Prefabs
	GameObject slashMark1;
	GameObject slashMark2;

	void Start () 
	{
		//Hide or Show Body Pieces and Blood
		if (PlayerPrefs.HasKey ("DisableBodyPart")) 
		{
			// Only the presence of the key matters; its stored value is never read, so any saved
			// value turns the pieces off.
			DisableBodyParts = true;
		} 
		else 
		{
			DisableBodyParts = false;
		}

		if (PlayerPrefs.HasKey ("DisableBlood")) 
		{
			DisableBlood = true;
		} 
		else 
		{
			DisableBlood = false;
		}

		//AudioScript
		if (GameObject.Find ("AudioManager") != null) 
		{
			// The audio manager is optional: without it audio_Script stays null, and
			// Respawn_or_DontRespawn checks for that before playing a sound.
			audio_Script = GameObject.Find ("AudioManager").GetComponent<Audio_Script> ();
		} 
		else 
		{
			audio_Script = null;
		}

		//Scripts
		tD_ZControl = GameObject.Find ("ZCONTROL").GetComponent<TD_ZControl> ();
		levelManager = GameObject.Find ("LevelManager");
		tD_levelManager = levelManager.GetComponent<TD_LevelManager> (); 

		//Damages
		SlingerPower = 2;
		HgPower =  5; 
		MgunPower = 3; 
		SnipPower = 10; 
		ShotPower = 5; 

		rigid = gameObject.GetComponent<Rigidbody> ();

		//Respawns
		z_Restart1 = GameObject.Find ("Z_Restart1");
		z_Restart2 = GameObject.Find ("Z_Restart2");
		z_Restart3 = GameObject.Find ("Z_Restart3");
		z_Restart4 = GameObject.Find ("Z_Restart4");
		z_Restart5 = GameObject.Find ("Z_Restart5");
		z_Restart6 = GameObject.Find ("Z_Restart6");
		z_Restart7 = GameObject.Find ("Z_Restart7");
		z_Restart8 = GameObject.Find ("Z_Restart8");
		z_Restart9 = GameObject.Find ("Z_Restart9");
		z_Restart10 = GameObject.Find ("Z_Restart10");

		z_Restart11 = GameObject.Find ("Z_Restart11");
		z_Restart12 = GameObject.Find ("Z_Restart12");
		z_Restart13 = GameObject.Find ("Z_Restart13");
		z_Restart14 = GameObject.Find ("Z_Restart14");
		z_Restart15 = GameObject.Find ("Z_Restart15");
		z_Restart16 = GameObject.Find ("Z_Restart16");
		z_Restart17 = GameObject.Find ("Z_Restart17");
		z_Restart18 = GameObject.Find ("Z_Restart18");
		z_Restart19 = GameObject.Find ("Z_Restart19");
		z_Restart20 = GameObject.Find ("Z_Restart20");

		//Game Objects
		player = GameObject.FindWithTag ("Player");

		//Lives
		if(gameObject.name != "Leader")
		{ZLife = 10;}
		else
		{ZLife = 500;}
		// A Leader starts with 500 life and any other enemy with 10; SetItToReadySoon applies the
		// same rule on every respawn.
		State = 1;
		runSpeed = 1;
		GetRandomSpeed ();

		//Prefab
		slashMark1 = GameObject.Find ("SlashMark1");
		slashMark2 = GameObject.Find ("SlashMark2");
		
	}

	void GetRandomSpeed()
	{
		// The float overload of Random.Range includes both ends, giving a speed from 1 to 2.
		runSpeed = Random.Range (1f, 2f);
	}

	/// <summary>
	/// The Z_Respawn check runs even for a dead enemy, while damage applies only while ZLife is
	/// above zero; each branch matches other.name exactly, so an object with any other name deals
	/// nothing.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "Z_Respawn")
		{
			Respawn ();
		}

		if (ZLife > 0) 
		{
			//From Sling Stone
			if (other.name == "SlingStone") 
			{
				// Replaces the velocity rather than adding to it: Vector3.back * 3 *
				// Time.deltaTime in local space is 0.06 units per second at a 0.02 s frame.
				GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.back * 3 * Time.deltaTime);
				ZLife -= SlingerPower;
				CheckLife ();
			}

			//From Shot P.1
			if (other.name == "BD") 
			{
				Player_WeapControl_Script player_WeapControl_Script = player.GetComponent <Player_WeapControl_Script> ();
				GameObject SelectedObj = player_WeapControl_Script.holdWeaponType;
				// Damage counts only when the held weapon is named Handgun; with other weapons the
				// projectile is still destroyed and CheckLife still runs, but ZLife is unchanged.
				if (SelectedObj.name == "Handgun") 
				{
					ZLife -= HgPower;
				}

				Destroy (other.gameObject);
				CheckLife ();
			}

			//From Mines
			if (other.name == "ClonedMine") 
			{
				Mines_Script mS = other.GetComponent<Mines_Script> ();
				// Only mines switched to Once_Explo hurt; other mines stay in the scene untouched.
				if (mS.switchedOn == Tower_Type.Once_Explo) 
				{
					CreateSlashMark ();
					Destroy (other.gameObject);
					ZLife -= 10;
					CheckLife ();
				}
			}

			//From Explosion Mine
			if (other.name == "Explo_RadiusA") 
			{

				// The explosion radius is not destroyed, so each separate entry into it costs
				// another 10.
				CreateSlashMark ();
			
				ZLife -= 10;
				CheckLife ();
			}


			if (other.name == "WoodBatStrikeClone") 
			{
				CreateSlashMark ();
				Destroy (other.gameObject);
				ZLife -= 10;
				// Sets a sideways local velocity of 50 * Time.deltaTime, 1 unit per second at a
				// 0.02 s frame, replacing the current one.
				GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.right * 50 * Time.deltaTime);
				CheckLife ();
			}

			if (other.name == "MetalBarStrikeClone") 
			{
				CreateSlashMark ();
				Destroy (other.gameObject);
				ZLife -= 10;
				GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.right * 50 * Time.deltaTime);
				CheckLife ();
			}

			// This strike object is not destroyed here, unlike the wood bat and metal bar clones.
			if (other.name == "HeavyStrikeClone") 
			{
				CreateSlashMark ();
				
				ZLife -= 10;
				GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.right * 50 * Time.deltaTime);
				CheckLife ();
			}

			if (other.name == "DragonStrikeClone") 
			{
				CreateSlashMark ();
			
				ZLife -= 10;
				GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.right * 50 * Time.deltaTime);
				CheckLife ();
			}

			if (other.name == "ShurikenClone") 
			{
				Shuriken_Script ss = other.GetComponent<Shuriken_Script> ();
				// A shuriken whose Damaged flag is already true passes without effect and is left
				// in place.
				if (ss.Damaged == false) 
				{
					CreateSlashMark ();
				
					ZLife -= 10;
					GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.right * 70 * Time.deltaTime);
					CheckLife ();
					Destroy (other.gameObject);
				}
			}
		}
	}

	void CheckLife () 
	{
		// Uses <= because damage can overshoot: an enemy at 3 hit by a mine drops to -7 and still
		// dies.
		if (ZLife <= 0) 
		{
			DeadCloneParts ();
		}
	}

	/// <summary>
	/// Debris is copied from the live hierarchy before Die runs Reset_All, so it keeps the pose the
	/// body had when it died.
	/// </summary>
	void DeadCloneParts()
	{
		//Create Blood Effect
		if (!DisableBlood) 
		{
			CreateBloodPuff ();
		}
		
		if(!DisableBodyParts)
		{
			//Create Hip :
			GameObject hips = gameObject.transform.FindChild ("MainPivot/Hips").gameObject;
			Vector3 hipsScale = hips.transform.localScale;
			// The clone is a scene root scaled to a third of the hips' local scale, so 0.9 becomes
			// 0.3 on each axis.
			GameObject hipClone = Instantiate (hips, hips.transform.position, hips.transform.rotation) as GameObject; 
			hipClone.transform.localScale = hipsScale / 3;
			hipClone.transform.parent = null;

			//Create Body Pieces
			GameObject body = hipClone.transform.FindChild ("Body").gameObject;
			GameObject neck = hipClone.transform.FindChild ("Body/Neck").gameObject;
			GameObject leftShoulder = hipClone.transform.FindChild ("Body/LeftShoulder").gameObject;
			GameObject rightShoulder = hipClone.transform.FindChild ("Body/RightShoulder").gameObject;

			//Disable Colliders
			Destroy (leftShoulder.transform.FindChild ("EnemHit").GetComponent<BoxCollider> ());

			//Enable And Set Rigidbodization
			neck.AddComponent<Rigidbody> ();
			body.AddComponent<Rigidbody> ();
			leftShoulder.AddComponent<Rigidbody> ();
			rightShoulder.AddComponent<Rigidbody> ();
			hipClone.AddComponent<Rigidbody> ();

			//Enable And Set Colliderization
			neck.AddComponent<BoxCollider> ();
			body.AddComponent<BoxCollider> ();
			leftShoulder.AddComponent<BoxCollider> ();
			rightShoulder.AddComponent<BoxCollider> ();
			hipClone.AddComponent<BoxCollider> ();

			//Set velocity
			neck.GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.back * 10);
			body.GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.back * 10);
			leftShoulder.GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.back * 10);
			rightShoulder.GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.back * 10);
			hipClone.GetComponent<Rigidbody> ().velocity = transform.TransformDirection (Vector3.back * 10);

			//Destroy after a while so the fade out of blood effect can happen also
			float timer = 500 * Time.deltaTime;
			// The lifetime depends on the dying frame: 500 * 0.02 = 10 seconds; destroying the hip
			// clone also removes its children.
			Destroy (hipClone, timer);


			//Disable Colliders after a while
			StartCoroutine (DisableBodyPartsColliders (neck, body, leftShoulder, rightShoulder, hipClone));

		}


		Respawn_or_DontRespawn ();
	}

	/// <summary>
	/// After 2 s the pieces become kinematic triggers, so they freeze and stop blocking other
	/// colliders until the hip clone is destroyed.
	/// </summary>
	IEnumerator DisableBodyPartsColliders (GameObject neck, GameObject body, GameObject leftShoulder, GameObject rightShoulder, GameObject hipClone) 
	{
		//Create Timer
		yield return new WaitForSeconds (2);

		//Disable Rigidbodies
		neck.GetComponent<Rigidbody>().isKinematic = true;
		body.GetComponent<Rigidbody>().isKinematic = true;
		leftShoulder.GetComponent<Rigidbody>().isKinematic = true;
		rightShoulder.GetComponent<Rigidbody>().isKinematic = true;
		hipClone.GetComponent<Rigidbody>().isKinematic = true;

		//Set Collider Trigger
		neck.GetComponent<Collider>().isTrigger = true;
		body.GetComponent<Collider>().isTrigger = true;
		leftShoulder.GetComponent<Collider>().isTrigger = true;
		rightShoulder.GetComponent<Collider>().isTrigger = true;
		hipClone.GetComponent<Collider>().isTrigger = true;
	}

	/// <summary>
	/// Copies the templates found in Start at the enemy's position with random whole-degree angles
	/// from 0 to 359, removing them after 0.2 and 0.3 s.
	/// </summary>
	void CreateSlashMark()
	{
		Quaternion slRot1 = Quaternion.Euler (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
    	Quaternion slRot2 = Quaternion.Euler (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
		GameObject slashMark1Clone = Instantiate (slashMark1, transform.position, slRot1) as GameObject;
		GameObject slashMark2Clone = Instantiate (slashMark2, transform.position, slRot2) as GameObject;
		Destroy (slashMark1Clone, .2f);
		Destroy (slashMark2Clone, .3f);
	}

	/// <summary>
	/// Looks up the camera and the blood template on every call; the puff faces the camera and
	/// lasts 50 * Time.deltaTime, 1 s at a 0.02 s frame.
	/// </summary>
	void CreateBloodPuff()
	{
		//Name:
		GameObject mainCamera = GameObject.Find ("MainCamera");
		Vector3 mainCameraPosition = mainCamera.transform.position;
		GameObject bloodPuff = GameObject.Find ("Z_BloodPuff");
		GameObject bloodPuffClone = Instantiate (bloodPuff, transform.position, transform.rotation) as GameObject;	
		bloodPuffClone.transform.LookAt (mainCameraPosition);
		Destroy (bloodPuffClone, 50 * Time.deltaTime);
	}

	void Respawn_or_DontRespawn()
	{
		// Below the last level the enemy is recycled; at the last level State becomes -1 and it
		// goes to TD_ZControl. If nowLevel exceeds maxLevel neither branch runs, but the hurt
		// sound still plays.
		int NowLevel = tD_levelManager.nowLevel;
		int MaxLevel = tD_levelManager.maxLevel;

		//First respawn into new clone
		if (NowLevel < MaxLevel) 
		{
			Die ();
		}
		//At the final stage, dont respawn
		else if (NowLevel == MaxLevel) 
		{
			State = -1;
			Dont_Respawn ();


		}
		//Play SoundFx
		if (audio_Script != null) 
		{
			audio_Script.EnemyHurt ();
		}
    }

	void Die()
	{
		// Reset_All cancels every pivot motion and snaps the rig back; legState is set here
		// because Reset_All leaves it unchanged.
		GetComponent<BodyAction_Script>().Reset_All();
		GetComponent<BodyAction_Script>().bodyState = BodyState.idle;
		GetComponent<BodyAction_Script>().legState = LegState.idle;

		Respawn ();
	}
	 
	public void Respawn()
	{
		//Rigidbodization Colliderazation
		rigid.isKinematic = true;
	    GetComponent<Collider>().isTrigger = true;

	    // The int overload excludes the maximum, so values run from 1 to 20, one per case; 7, for
	    // example, places the enemy at Z_Restart7.
	    int randomSpwPt = Random.Range(1, 21);
	    
	    switch (randomSpwPt) 
	    {
	    case 1:
		transform.position = z_Restart1.transform.position;
		break;
	    case 2:
		transform.position = z_Restart2.transform.position;
		break;
	    case 3:
		transform.position = z_Restart3.transform.position;
		break;
	    case 4:
		transform.position = z_Restart4.transform.position;
		break;
	    case 5:
		transform.position = z_Restart5.transform.position;
		break;
	    case 6:
		transform.position = z_Restart6.transform.position;
		break;
	    case 7:
		transform.position = z_Restart7.transform.position;
		break;
	    case 8:
		transform.position = z_Restart8.transform.position;
		break;
	    case 9:
		transform.position = z_Restart9.transform.position;
		break;
	    case 10:
		transform.position = z_Restart10.transform.position;
		break;
	    case 11:
		transform.position = z_Restart11.transform.position;
		break;
	    case 12:
		transform.position = z_Restart12.transform.position;
		break;
	    case 13:
		transform.position = z_Restart13.transform.position;
		break;
	    case 14:
		transform.position = z_Restart14.transform.position;
		break;
	    case 15:
		transform.position = z_Restart15.transform.position;
		break;
	    case 16:
		transform.position = z_Restart16.transform.position;
		break;
	    case 17:
		transform.position = z_Restart17.transform.position;
		break;
	    case 18:
		transform.position = z_Restart18.transform.position;
		break;
	    case 19:
		transform.position = z_Restart19.transform.position;
		break;
	    case 20:
		transform.position = z_Restart20.transform.position;
		break;
	    }
		//SetReady after x seconds. The countdown before rise :
		State = 0;
		// State 0 and runSpeed 0 hold the enemy still until the coroutines below restore them.
		runSpeed = 0;
	    StartCoroutine (SetItToReadySoon ());
    }

	IEnumerator SetItToReadySoon () 
	{
		// After a death ZLife stays at or below zero until this wait ends, so the damage branches
		// in OnTriggerEnter are skipped meanwhile.
		yield return new WaitForSeconds (0.5f);

		if(gameObject.name != "Leader")
		{ZLife = 10;}
		else
		{ZLife = 500;}

		rigid.isKinematic = false;
		rigid.useGravity = true;
		GetComponent<Collider>().isTrigger = false;

        // State returns to 1 here, but runSpeed stays 0 for one more second until
        // MakeSpeedAfterWhile picks a new speed.
        State = 1;
		StartCoroutine (MakeSpeedAfterWhile ());
	}

	IEnumerator MakeSpeedAfterWhile () 
	{
		yield return new WaitForSeconds (1);
		GetRandomSpeed ();
	}

	public void Dont_Respawn()
	{
		// Removal is handed to TD_ZControl rather than done with Destroy here.
		tD_ZControl.DestroyThisZombie (gameObject);
    }
}
