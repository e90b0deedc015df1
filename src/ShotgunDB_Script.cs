/*
 * Drives a double-barrel shotgun with two laser dots, one per barrel. While it is the held weapon,
 * Update casts two parallel 5000-unit rays from the LazerA and LazerB children and moves each dot
 * to its own hit. Fire spends two DBShotAmmo, flashes both muzzles for 0.2 seconds, plays the
 * shotgun sound and drops a bullet decal at each dot; the joystick's firing state returns to 0 two
 * seconds later. With no ammo it shows the out-of-ammo message and sound instead.
 */
using UnityEngine;
using System.Collections;

public class ShotgunDB_Script : MonoBehaviour {
	GameObject info_Text;
	TD_Info tD_Info;
	public bool isHoldingThis;
	GameObject audioManager;
	Audio_Script audio_Script;
	GameObject player;
	Player_WeapControl_Script player_WeapControl_Script;
	PlayerJoystick_Script playerJoystick_Script;
	GameObject muzzleA;
	GameObject muzzleB;
	Transform LazerA;
	Transform LazerB;
	Transform lazerPoint_ShotgunA;
	Transform lazerPoint_ShotgunB;
	
	void Start(){
		info_Text = GameObject.Find("Info_Text");
		tD_Info = info_Text.GetComponent<TD_Info>();
		audioManager = GameObject.Find("AudioManager");
		audio_Script = audioManager.GetComponent<Audio_Script>();

		player = GameObject.FindWithTag("Player");
		player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
		playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();

		muzzleA = transform.FindChild("MuzzleA").transform.gameObject;
		muzzleB = transform.FindChild("MuzzleB").transform.gameObject;
		LazerA = transform.FindChild("LazerA");
		LazerB = transform.FindChild("LazerB");
		lazerPoint_ShotgunA = transform.FindChild("LazerPoint_ShotgunA");
		lazerPoint_ShotgunA.gameObject.SetActive(false);
		lazerPoint_ShotgunB = transform.FindChild("LazerPoint_ShotgunB");
		lazerPoint_ShotgunB.gameObject.SetActive(false);
	}
	
	void Update(){

		// Both rays use this object's forward, so the beams are parallel and differ only in
		// origin.
		Ray lazerRayA = new Ray(LazerA.transform.position, transform.forward);
		Ray lazerRayB = new Ray(LazerB.transform.position, transform.forward);
		if(player_WeapControl_Script.holdWeaponType == gameObject){
			//Laser
			RaycastHit hitA;
			RaycastHit hitB;
			if (Physics.Raycast(lazerRayA, out hitA, 5000f)){
				// Turns world forward onto the inward surface normal so the dot lies flat against
				// what was hit.
				Quaternion rotationToNormalA = Quaternion.FromToRotation(Vector3.forward, -hitA.normal);

				if(!lazerPoint_ShotgunA.gameObject.activeSelf){
					lazerPoint_ShotgunA.gameObject.SetActive(true);
				}
				lazerPoint_ShotgunA.transform.position = hitA.point;
				lazerPoint_ShotgunA.transform.rotation= rotationToNormalA;
			}
			// Each dot is updated on its own, so one can move while the other's ray misses.
			if(Physics.Raycast(lazerRayB, out hitB, 5000f)){
				Quaternion rotationToNormalB = Quaternion.FromToRotation(Vector3.forward, -hitB.normal);

				if(!lazerPoint_ShotgunB.gameObject.activeSelf){
					lazerPoint_ShotgunB.gameObject.SetActive(true);
				}
				lazerPoint_ShotgunB.transform.position = hitB.point;
				lazerPoint_ShotgunB.transform.rotation= rotationToNormalB;
			}

		}

	}
		
	public void Fire(){
		//fire shot
		if(player_WeapControl_Script.DBShotAmmo > 0){
			//fire bullet
			muzzleA.SetActive(true);
			muzzleB.SetActive(true);
			// The coroutine stops at its first wait, so the halo enabled below is not switched off
			// before 0.2 seconds pass.
			StartCoroutine(MuzzleFlash());

			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = true;

			GameObject originalBulletDecal = GameObject.Find("BulletDecal");
			GameObject bulletDecalA = Instantiate(originalBulletDecal, lazerPoint_ShotgunA.transform.position, lazerPoint_ShotgunA.transform.rotation) as GameObject;
			GameObject bulletDecalB = Instantiate(originalBulletDecal, lazerPoint_ShotgunB.transform.position, lazerPoint_ShotgunB.transform.rotation) as GameObject;
			bulletDecalA.name = "BD";
			bulletDecalB.name = "BD";
			Destroy(bulletDecalA, 0.3f);
			Destroy(bulletDecalB, 0.3f);

			// The check is only > 0, so DBShotAmmo 1 still fires and becomes -1; the next call
			// takes the out-of-ammo branch.
			player_WeapControl_Script.DBShotAmmo = player_WeapControl_Script.DBShotAmmo - 2;
			audio_Script.Play_ShotgunSound();
			StartCoroutine(StartShotgunDBWait());

		}
		else if(player_WeapControl_Script.DBShotAmmo <= 0){
			tD_Info.Show_OutOfAmmo();
			audio_Script.Play_OutofAmmoSound();
			playerJoystick_Script.firing = 0;
		}
	}

	IEnumerator MuzzleFlash(){
		yield return new WaitForSeconds(0.2f);
		muzzleA.SetActive(false);
		muzzleB.SetActive(false);
		((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = false;
	}
	
	void MuzzleDisable(){
		// Only muzzleA is checked because both muzzles are always switched together.
		if(muzzleA.activeSelf){
			muzzleA.SetActive(false);
			muzzleB.SetActive(false);
			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = false;
		}
	}

	IEnumerator StartShotgunDBWait(){
		// Firing returns to 0 two seconds after the shot, against 1.6 seconds on the single
		// shotgun.
		yield return new WaitForSeconds(2f);
		playerJoystick_Script.firing = 0;
	}
}
