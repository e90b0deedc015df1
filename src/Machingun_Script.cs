/*
 * Drives the machine gun: while it is the held weapon, a 5000-unit raycast keeps a laser dot on
 * the surface ahead, and each Fire call spends one MachAmmo, flashes the muzzle and drops a bullet
 * decal at the dot. StartMachinegunWait does the cleanup 0.2 seconds later, resetting the
 * joystick's firing state, hiding the flash and, once ammo is gone, showing the out-of-ammo
 * message and sound. No sound plays on a successful shot.
 */
using UnityEngine;
using System.Collections;

public class Machingun_Script : MonoBehaviour {
	GameObject audioManager;
	Audio_Script audio_Script;
	GameObject info_Text;
	TD_Info tD_Info;
	public bool isHoldingThis;
	GameObject player;
	Player_WeapControl_Script player_WeapControl_Script;
	PlayerJoystick_Script playerJoystick_Script;
	GameObject muzzle;
	Transform lazerPoint_Machgun;

	void Start () {
		audioManager = GameObject.Find("AudioManager");
		// Start requires objects named AudioManager and Info_Text and a Player-tagged object.
		audio_Script = audioManager.GetComponent<Audio_Script>();
		info_Text = GameObject.Find("Info_Text");
		tD_Info = info_Text.GetComponent<TD_Info>();
		player = GameObject.FindWithTag("Player");
		player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
		playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();
		muzzle = transform.FindChild("Muzzle").transform.gameObject;
		lazerPoint_Machgun = transform.FindChild("LazerPoint_Machgun");
		lazerPoint_Machgun.gameObject.SetActive(false);
	}

	void Update(){
		if(player_WeapControl_Script.holdWeaponType == gameObject){
			Ray lazerRay = new Ray(transform.position, transform.forward);
			//Laser
			RaycastHit hit;
			if (Physics.Raycast(lazerRay, out hit, 5000f)){
				Quaternion rotationToNormal = Quaternion.FromToRotation(Vector3.forward, -hit.normal);
				if(!lazerPoint_Machgun.gameObject.activeSelf){
					lazerPoint_Machgun.gameObject.SetActive(true);
				}
				lazerPoint_Machgun.transform.position = hit.point;
				lazerPoint_Machgun.transform.rotation= rotationToNormal;
			}
		}
	}

	public void Fire(){
		//fire shot
		if(player_WeapControl_Script.MachAmmo > 0){
			//fire bullet
			muzzle.SetActive(true);
			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = true;
			
			GameObject originalBulletDecal = GameObject.Find("BulletDecal");
			GameObject clonedBulletDecal = Instantiate(originalBulletDecal, lazerPoint_Machgun.transform.position, lazerPoint_Machgun.transform.rotation) as GameObject;
			clonedBulletDecal.name = "BD";
			Destroy(clonedBulletDecal, 0.3f);
			
			player_WeapControl_Script.MachAmmo--;
			StartCoroutine(StartMachinegunWait());

		}
		else if(player_WeapControl_Script.MachAmmo <= 0){
			// An empty Fire still starts the wait, so the message and sound come 0.2 seconds
			// later.
			playerJoystick_Script.firing = 0;
			StartCoroutine(StartMachinegunWait());
		}
	}

	IEnumerator StartMachinegunWait(){
		yield return new WaitForSeconds(0.2f);
		playerJoystick_Script.firing = 0;
		MuzzleDisable();
		// Checked after the wait, so the shot that takes MachAmmo from 1 to 0 also triggers the
		// out-of-ammo message.
		if(player_WeapControl_Script.MachAmmo <= 0){
			tD_Info.Show_OutOfAmmo();
			audio_Script.Play_OutofAmmoSound();
		}
	}

	void MuzzleDisable(){
		if(muzzle.activeSelf){
			muzzle.SetActive(false);
			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = false;
		}
	}
}
