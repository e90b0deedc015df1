/*
 * Drives one zombie that hops upward in short frame-counted bursts, takes damage from triggering
 * objects identified by name, and on death leaves enlarged physics debris and respawns at one of
 * twenty scene points. State 1 hops until Counter reaches JumpTime and then becomes 2. State 100
 * holds it during a pause, and 0 follows a melee knockback or a respawn. Any trigger not on the
 * exclusion list puts it back to 1. Z_Ready gates Update and FixedUpdate; melee knockback and Die
 * clear it, and SetItToReadySoon restores it one second later along with the Rigidbody and
 * collider settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Z_Type1_Script : MonoBehaviour
{
	GameObject levelManager;

	TD_LevelManager tD_levelManager;

	public bool paused;

	/// <summary>
	/// Damage per hit against a ZLife of 10: a sling stone needs 5 hits, a handgun 2, a machinegun
	/// 4, a shotgun 2 and a sniper 1.
	/// </summary>
	public int SlingerPower;

	public int HgPower;

	public int MgunPower;

	public int SnipPower;
	
	public int ShotPower;

	Transform targetArrow;

	Rigidbody rigid;
	/// <summary>
	/// Constraints are saved in Start so SetItToReadySoon can restore them after a wood bat hit
	/// sets them to None.
	/// </summary>
	RigidbodyConstraints startConstraints;
	
//---------------------------------------
	
	bool Z_Ready;
	public GameObject itemWait;

	/// <summary>
	/// Respawn points, each looked up by exact name; Respawn picks one at random.
	/// </summary>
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

	GameObject player;

	public int ZLife; 

	public int State; // 0 = dead; 1 = run; 2 = stop; 100 = DoNothing
	bool meleeHit;

	public float runSpeed;
	/// <summary>
	/// Counter counts Update frames, not seconds, so hop height depends on frame rate.
	/// </summary>
	float Counter;
	float JumpTime;
	int JumpForce;

	void Start ()
	{
		levelManager = GameObject.Find("LevelManager");
		tD_levelManager = levelManager.GetComponent<TD_LevelManager>();

		SlingerPower = 2;
		HgPower = 5;
		MgunPower = 3;
		SnipPower = 10;
		ShotPower = 5;

		//the target around zombies head. Show only when its target
		targetArrow = this.gameObject.transform.FindChild("ZTargeted/Targ_Arrow");
 
		rigid = this.gameObject.GetComponent<Rigidbody>();
		startConstraints = rigid.constraints;
		
//--------------------------------------
	
		Z_Ready = true;

		itemWait = GameObject.Find("ItemWait");

		z_Restart1 = GameObject.Find("Z_Restart1");
		z_Restart2 = GameObject.Find("Z_Restart2");
		z_Restart3 = GameObject.Find("Z_Restart3");
		z_Restart4 = GameObject.Find("Z_Restart4");
		z_Restart5 = GameObject.Find("Z_Restart5");
		z_Restart6 = GameObject.Find("Z_Restart6");
		z_Restart7 = GameObject.Find("Z_Restart7");
		z_Restart8 = GameObject.Find("Z_Restart8");
		z_Restart9 = GameObject.Find("Z_Restart9");
		z_Restart10 = GameObject.Find("Z_Restart10");
		z_Restart11 = GameObject.Find("Z_Restart11");
		z_Restart12 = GameObject.Find("Z_Restart12");
		z_Restart13 = GameObject.Find("Z_Restart13");
		z_Restart14 = GameObject.Find("Z_Restart14");
		z_Restart15 = GameObject.Find("Z_Restart15");
		z_Restart16 = GameObject.Find("Z_Restart16");
		z_Restart17 = GameObject.Find("Z_Restart17");
		z_Restart18 = GameObject.Find("Z_Restart18");
		z_Restart19 = GameObject.Find("Z_Restart19");
		z_Restart20 = GameObject.Find("Z_Restart20");

		player = GameObject.FindWithTag("Player");

		ZLife = 10;

		State = 1;

		meleeHit = false;

		runSpeed = 1;
		Counter = 0;

		// Example at 60 frames per second: 12 frames of 7 × (1/60) units lift the zombie about 1.4
		// units before State becomes 2.
		JumpTime = 12;
		JumpForce = 7;
	}
	
	
	void Update ()
	{
		if (Z_Ready)
		{
			if (!tD_levelManager.GAMEPAUSED)
			{
				// Back from a pause, the hop goes on and FixedUpdate turns gravity back on.
				if (State == 100) State = 1;

				if (State == 1)
				{
					// The equality test ends the hop exactly when Counter reaches JumpTime. Both
					// hold whole-number floats, so stepping by 1 lands on it.
					if (Counter == JumpTime)
					{
						Counter = 0;
						State = 2;
					}

					else if (Counter < JumpTime)
					{
						Counter++;

						this.transform.Translate(Vector3.up * JumpForce
													* Time.deltaTime);
					}
				}
			}
			else
			{
				// While paused, gravity is cut and state 100 stops the hop until the game resumes.
				rigid.useGravity = false;

				State = 100;
			}
		}
	}


	void FixedUpdate()
	{		
		if (Z_Ready)
		{
			// Turns gravity back on only during a hop, after a pause switched it off.
			if (State == 1 && Counter < JumpTime) {
				if (!rigid.useGravity) rigid.useGravity = true;
			}
		}
	}


	void OnTriggerEnter (Collider other)
    {
		// Any trigger except the player, a LazerPoint-tagged object, BulletDecal, an explosion
		// radius or a melee strike restarts the hop.
		if ( (other.name != "Player") &&
				(other.tag != "LazerPoint") &&
				(other.name != "BulletDecal") &&
				(other.name != "Explo_RadiusA") &&
				(other.name != "WoodBatStrike") &&
				(other.name != "MetalBarStrike") )
		{
			State = 1; // ANY collider will make it run/jump!! Except...
		}

		if (other.tag == "Z_Respawn") {
			Respawn();
		}

		if (other.gameObject.tag == "LazerPoint") {
		}

		// A sling hit pushes the zombie backward along its own facing and costs 2 life.
		if (other.name == "SlingStone") {
			GetComponent<Rigidbody>().velocity = transform.TransformDirection (Vector3.back * 3 * Time.deltaTime);
			ZLife -= SlingerPower;

			CreateBloodPuff();

			CheckLife();
		}
				

		// For a BD hit, damage depends on the name of the player's held weapon, not on the
		// projectile itself. An unmatched weapon name costs nothing but still destroys the BD
		// object.
		if (other.name == "BD") {
			Player_WeapControl_Script player_WeapControl_Script;
			player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
			GameObject playerWeap = player_WeapControl_Script.holdWeaponType;

			if (playerWeap.name == "Handgun")
			{
				CreateBloodPuff();

				ZLife = ZLife - HgPower;
			}

			if (playerWeap.name == "Machinegun")
			{
				CreateBloodPuff();
						
				ZLife = ZLife - MgunPower;
			}

			if (playerWeap.name == "Shotgun")
			{
				CreateBloodPuff();
						
				ZLife = ZLife - ShotPower;
			}

			if (playerWeap.name == "ShotgunDoubleBarrel")
			{
				CreateBloodPuff();
						
				ZLife = ZLife - ShotPower;
			}
					
			// Sniper hits skip the blood puff.
			if (playerWeap.name == "Sniper") ZLife = ZLife - SnipPower;
					
			Destroy (other.gameObject); 

			CheckLife();
		}
		
		// A mine whose switchedOn is Once_Explo is replaced by an Explo_RadiusA clone at the
		// zombie. The clone keeps that name, which the next check matches for 10 damage, enough to
		// kill from full life.
		if ((other.name == "ClonedMine") &&
					(other.GetComponent<Mines_Script>().switchedOn == Tower_Type.Once_Explo)) { //recently placed MINE, not on table
			GameObject explo_RadiusA = GameObject.Find ("Explo_RadiusA");
			
			GameObject explo_RadClone = Instantiate (explo_RadiusA, transform.position, Quaternion.identity) as GameObject;
			explo_RadClone.name = "Explo_RadiusA";
			explo_RadClone.GetComponent<Explo_RadA_Script>().DestroyThis();
			Destroy (other.gameObject); 
		}
		
		
		if (other.name == "Explo_RadiusA") {
			ZLife = ZLife - 10;

			CheckLife();
		}

		// The meleeHit flag lets only the first contact of a strike deal damage until MeleeHitten
		// clears it. CheckLife still runs on every contact.
		if (other.name == "WoodBatStrike") {
			if (!meleeHit)
			{
				CreateBloodPuff();
				
				meleeHit = true;

				ZLife = ZLife - 5;

				// Dropping constraints lets the knockback tumble the body until SetItToReadySoon.
				rigid.constraints = RigidbodyConstraints.None;

				StartCoroutine(SetItToReadySoon());
				Z_Ready = false;

				State = 0;
				// Velocity is scaled by deltaTime, so at 60 fps the push is about 50/60 ≈ 0.83
				// units per second along local right.
				GetComponent<Rigidbody>().velocity =
						transform.TransformDirection (Vector3.right * 50 * Time.deltaTime);

				StartCoroutine (MeleeHitten());
			}
				CheckLife();


		}

		if (other.name == "MetalBarStrike") {
			if (!meleeHit)
			{
				CreateBloodPuff();

				meleeHit = true;
				
				ZLife = ZLife - 5;
				
				StartCoroutine(SetItToReadySoon());
				State = 0;
				Z_Ready = false;

				GetComponent<Rigidbody>().velocity =
						transform.TransformDirection (Vector3.right * 50 * Time.deltaTime);
				
				StartCoroutine (MeleeHitten());
			}
			
			CheckLife();
		}
    }



	IEnumerator MeleeHitten()
	{
		// The wait is multiplied by deltaTime: at 60 fps it is 0.2 × 1/60 ≈ 0.003 s, so State
		// becomes 2 almost at once.
		yield return new WaitForSeconds (0.2f * Time.deltaTime);

		State = 2;

		meleeHit = false;
	}


	void OnTriggerStay (Collider other)
	{
		// Staying in a jump area lifts the zombie on every frame of contact and restarts a shorter
		// 10-frame hop.
		if ((other.tag == "JumpHighCollision") || (other.tag == "JumpHighColl_Long"))
		{
			transform.Translate(Vector3.up * JumpForce
													* Time.deltaTime);
					
			State = 1;

			Counter = 0;
			JumpTime = 10;
		}

		if (other.tag == "Z_Respawn") {
			Respawn();
		}
	}


	void OnTriggerExit (Collider other)
	{
		if (ZLife > 0)
		{
			if (other.gameObject.tag == "LazerPoint") {
			}
		}
	}

	
	void OnCollisionStay (Collision other)
	{
		if ((other.collider.tag == "JumpHighCollision") || (other.collider.tag == "JumpHighColl_Long"))
		{
			transform.Translate(Vector3.up * JumpForce
													* Time.deltaTime);
					
			State = 1;

			Counter = 0;
			JumpTime = 10;
		}
	}


	void CheckLife()
	{
		// Life is clamped to 0 before the debris and death effects run.
		if (ZLife <= 0) 
		{
			ZLife = 0;
			
			DeadCloneParts();
			Die();
		} 
	}


	/// <summary>
	/// Copies five named child parts and tags them JumpHighCollision, so zombies touching them get
	/// the jump-area lift. Each copy's scale is tripled and it gets a Rigidbody and a BoxCollider
	/// so it falls as debris.
	/// </summary>
	void DeadCloneParts()
	{
		GameObject head;
		GameObject body;
		GameObject left;
		GameObject right;
		GameObject hips;

		head = this.gameObject.transform.FindChild("Head").gameObject;
		body = this.gameObject.transform.FindChild("Body").gameObject;
		left = this.gameObject.transform.FindChild("LeftArm").gameObject;
		right = this.gameObject.transform.FindChild("RightArm").gameObject;
		hips = this.gameObject.transform.FindChild("Hips").gameObject;

		Vector3 scaleHd;
		Vector3 scaleBd;
		Vector3 scaleLeft;
		Vector3 scaleRight;
		Vector3 scaleHip;

		scaleHd = head.transform.localScale;
		scaleBd = body.transform.localScale;
		scaleLeft = left.transform.localScale;
		scaleRight = right.transform.localScale;
		scaleHip = hips.transform.localScale;

		GameObject headClone	= Instantiate (head, head.transform.position,
													head.transform.rotation) as GameObject;
		GameObject bodyClone	= Instantiate (body, body.transform.position,
													body.transform.rotation) as GameObject;
		GameObject leftClone	= Instantiate (left, left.transform.position,
													left.transform.rotation) as GameObject;
		GameObject rightClone	= Instantiate (right, right.transform.position,
													right.transform.rotation) as GameObject;
		GameObject hipsClone	= Instantiate (hips, hips.transform.position,
													hips.transform.rotation) as GameObject;

		headClone.tag = "JumpHighCollision";
		bodyClone.tag = "JumpHighCollision";
		leftClone.tag = "JumpHighCollision";
		rightClone.tag = "JumpHighCollision";
		hipsClone.tag = "JumpHighCollision";
				
		// The delay is tied to the current frame time: at 60 fps it is 500/60 ≈ 8.3 s.
		float destroyDelay = 500 * Time.deltaTime;

		Destroy (headClone, destroyDelay);
		Destroy (bodyClone, destroyDelay);
		Destroy (leftClone, destroyDelay);
		Destroy (rightClone, destroyDelay);
		Destroy (hipsClone, destroyDelay);
			
		headClone.transform.localScale = scaleHd * 3;
		bodyClone.transform.localScale = scaleBd * 3;
		leftClone.transform.localScale = scaleLeft * 3;
		rightClone.transform.localScale = scaleRight * 3;
		hipsClone.transform.localScale = scaleHip * 3;

		headClone.AddComponent<Rigidbody>();
		bodyClone.AddComponent<Rigidbody>();
		leftClone.AddComponent<Rigidbody>();
		rightClone.AddComponent<Rigidbody>();
		hipsClone.AddComponent<Rigidbody>();

		headClone.AddComponent<BoxCollider>();
		bodyClone.AddComponent<BoxCollider>();
		leftClone.AddComponent<BoxCollider>();
		rightClone.AddComponent<BoxCollider>();
		hipsClone.AddComponent<BoxCollider>();
	}


	void CreateBloodPuff()
	{
		if (ZLife > 0) {
			GameObject mainCamera = GameObject.Find ("MainCamera");
			Vector3 mainCameraPosition = mainCamera.transform.position;

			GameObject bloodPuff = GameObject.Find ("Z_BloodPuff");
			GameObject bloodPuffClone = Instantiate (bloodPuff, transform.position,
				transform.rotation) as GameObject;

			// The puff is turned to face the MainCamera object and lasts 50 frame-times, about
			// 0.83 s at 60 fps.
			bloodPuffClone.transform.LookAt (mainCameraPosition);
			Destroy (bloodPuffClone, 50 * Time.deltaTime);
		}
	}


	void Die()
	{
		// Cleared first so Update and FixedUpdate stop until SetItToReadySoon, started by Respawn,
		// sets it again.
		Z_Ready = false;

		GameObject mainCamera = GameObject.Find ("MainCamera");
		Vector3 mainCameraPosition = mainCamera.transform.position;

		GameObject deadParts = GameObject.Find ("Z_Explosion01");
		GameObject deadPartsClone = Instantiate(deadParts, 
									gameObject.transform.position,
									transform.rotation) as GameObject;

		deadPartsClone.transform.LookAt (mainCameraPosition);
		Destroy (deadPartsClone, 50 * Time.deltaTime);

		Respawn();
	}


	public void Respawn()
	{
		// For one second the body ignores forces and solid contacts; SetItToReadySoon turns both
		// back.
		rigid.isKinematic = true;
		GetComponent<Collider>().isTrigger = true;

		StartCoroutine(SetItToReadySoon());

		// The integer overload excludes the upper bound, so values 1 to 20 come out, each matching
		// one case.
		int randomSpwPt = UnityEngine.Random.Range(1,21);
	
		//Hides the zombies target indicator
		if (targetArrow != null
			&& targetArrow.GetComponent<Renderer>().enabled) {
				targetArrow.GetComponent<Renderer>().enabled = false;
		}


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

		runSpeed = 1;
		Counter = 0;

		ZLife = 10;

		// State 0 matches no branch in Update, so the zombie stays put until a trigger or jump
		// area sets State to 1.
		State = 0;

	}
	
	
	/// <summary>
	/// Shared by melee knockback and Respawn: after one second it restores physics, the saved
	/// constraints, solid collision and Z_Ready. A second call within that second restores them
	/// again when its own timer ends.
	/// </summary>
	IEnumerator SetItToReadySoon()
	{
		yield return new WaitForSeconds (1);
		
		rigid.isKinematic = false;
		rigid.useGravity = true;
		rigid.constraints = startConstraints;
		GetComponent<Collider>().isTrigger = false;
		
		Z_Ready = true;
	}
}
