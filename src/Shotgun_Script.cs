/*
 * Drives the single-barrel shotgun: while it is the held weapon, a 5000-unit raycast keeps a laser
 * dot on the surface ahead. Fire spends one ShotAmmo, flashes the muzzle and halo for 0.2 seconds,
 * drops a 0.3-second bullet decal at the dot and plays the shotgun sound; StartShogunWait returns
 * the joystick's firing state to 0 after 1.6 seconds. With no ammo, Fire shows the out-of-ammo
 * message, plays its sound and sets firing to 0 at once.
 */
using UnityEngine;
using System.Collections;

public class Shotgun_Script : MonoBehaviour {
	GameObject info_Text;
	TD_Info tD_Info;
	GameObject audioManager;
	Audio_Script audio_Script;
	public bool isHoldingThis;
	GameObject player;
	Player_WeapControl_Script player_WeapControl_Script;
	PlayerJoystick_Script playerJoystick_Script;
	GameObject muzzle;
	Transform lazerPoint_Shotgun;

	void Start () {
		info_Text = GameObject.Find("Info_Text");
		tD_Info = info_Text.GetComponent<TD_Info>();
		audioManager = GameObject.Find("AudioManager");
		audio_Script = audioManager.GetComponent<Audio_Script>();
		player = GameObject.FindWithTag("Player");
		player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
		playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();

		muzzle = transform.FindChild("Muzzle").transform.gameObject;
		lazerPoint_Shotgun = transform.FindChild("LazerPoint_Shotgun");
		lazerPoint_Shotgun.gameObject.SetActive(false);
	}

	void Update(){

		// Only the held weapon updates its dot; a missed ray leaves the dot at its last hit, or
		// hidden if nothing was ever hit.
		if(player_WeapControl_Script.holdWeaponType == gameObject){
			Ray lazerRay = new Ray(transform.position, transform.forward);
			//Laser
			RaycastHit hit;
			if (Physics.Raycast(lazerRay, out hit, 5000f)){
				Quaternion rotationToNormal = Quaternion.FromToRotation(Vector3.forward, -hit.normal);
				if(!lazerPoint_Shotgun.gameObject.activeSelf){
					lazerPoint_Shotgun.gameObject.SetActive(true);
				}
				lazerPoint_Shotgun.transform.position = hit.point;
				lazerPoint_Shotgun.transform.rotation= rotationToNormal;
			}
		}
	}

	public void Fire(){
		//fire shot
		if(player_WeapControl_Script.ShotAmmo > 0){
			//fire bullet
			muzzle.SetActive(true);
			StartCoroutine(MuzzleFlash());
			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = true;

			GameObject originalBulletDecal = GameObject.Find("BulletDecal");
			// Clones the scene object named BulletDecal, found anew on each shot.
			GameObject clonedBulletDecal = Instantiate(originalBulletDecal, lazerPoint_Shotgun.transform.position, lazerPoint_Shotgun.transform.rotation) as GameObject;
			clonedBulletDecal.name = "BD";
			Destroy(clonedBulletDecal, 0.3f);

			player_WeapControl_Script.ShotAmmo--;
			audio_Script.Play_ShotgunSound();
			StartCoroutine(StartShogunWait());

		}
		else if(player_WeapControl_Script.ShotAmmo <= 0){
			tD_Info.Show_OutOfAmmo();
			audio_Script.Play_OutofAmmoSound();
			playerJoystick_Script.firing = 0;
		}
	}

	IEnumerator MuzzleFlash(){
		yield return new WaitForSeconds(0.2f);
		MuzzleDisable();
	}
	
	void MuzzleDisable(){
		if(muzzle.activeSelf){
			muzzle.SetActive(false);
			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = false;
		}
	}

	IEnumerator StartShogunWait(){
		yield return new WaitForSeconds(1.6f);
		playerJoystick_Script.firing = 0;
	}
}
