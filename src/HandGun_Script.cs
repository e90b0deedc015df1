/*
 * Drives the handgun: while it is the player's held weapon, a 5000-unit raycast keeps a laser dot
 * on whatever the barrel points at, and Fire spends one HandAmmo, flashes the muzzle and drops a
 * short-lived bullet decal at the dot. Two coroutines time the shot: the flash goes off after 0.2
 * seconds and the joystick's firing state returns to 0 after 0.5 seconds. Start must run before
 * Update or Fire, as it caches the player components and child objects they use.
 */
using UnityEngine;
using System.Collections;

public class HandGun_Script : MonoBehaviour {
	Audio_Script audio_Script;
	GameObject info_Text;
	TD_Info tD_Info;
	public bool isHoldingThis;
	public bool used;
	GameObject player;
	Player_WeapControl_Script player_WeapControl_Script;
	PlayerJoystick_Script playerJoystick_Script;
	GameObject muzzle;
	Transform lazerPoint_Hgun;

	void Start(){
		info_Text = GameObject.Find("Info_Text");
		tD_Info = info_Text.GetComponent<TD_Info>();
		used = false;
		if(GameObject.Find("AudioManager") != null){
			audio_Script = GameObject.Find("AudioManager").GetComponent<Audio_Script>();
		}
		else{
			audio_Script = null;
		}
		player = GameObject.FindWithTag("Player");
		player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
		playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();

		muzzle = transform.FindChild("Muzzle").transform.gameObject;
		lazerPoint_Hgun = transform.FindChild("LazerPoint_Hgun");
		lazerPoint_Hgun.gameObject.SetActive(false);
		MuzzleDisable();
	}

	void Update(){
		Ray lazerRay = new Ray(transform.position, transform.forward);
		RaycastHit hit;
		// Only the held weapon moves its dot; if the ray hits nothing the dot stays where it last
		// was, or hidden if it never hit.
		if(player_WeapControl_Script.holdWeaponType == gameObject){
			//Laser
			if (Physics.Raycast(lazerRay, out hit, 5000f)){
				// Rotates from world forward, not from the dot's current forward.
				Quaternion rotationToNormal = Quaternion.FromToRotation(Vector3.forward, -hit.normal);
				if(!lazerPoint_Hgun.gameObject.activeSelf){
					lazerPoint_Hgun.gameObject.SetActive(true);
				}
				lazerPoint_Hgun.transform.position = hit.point;
				lazerPoint_Hgun.transform.rotation= rotationToNormal;
			}
		}
	}

	public void Fire(){
		//fire shot
		if(player_WeapControl_Script.HandAmmo > 0){
			//fire bullet
			muzzle.SetActive(true);
			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = true;
			
			GameObject originalBulletDecal = GameObject.Find("BulletDecal");
			// The decal takes the dot's current position and rotation, so it lands at the last
			// laser hit.
			GameObject clonedBulletDecal = Instantiate(originalBulletDecal, lazerPoint_Hgun.transform.position, lazerPoint_Hgun.transform.rotation) as GameObject;
			clonedBulletDecal.name = "BD";
			Destroy(clonedBulletDecal, 0.3f);

			player_WeapControl_Script.HandAmmo--;
			// audio_Script is null when no AudioManager was found in Start; then no sound plays.
			if(audio_Script != null) audio_Script.Play_BlowWeapSound();
			StartCoroutine(StartHandgunWait());
			StartCoroutine(MuzzleFlashDisable());
			player_WeapControl_Script.ShowAmount();

		}
		else if(player_WeapControl_Script.HandAmmo <= 0){
			MuzzleDisable();
			// Cancels pending flash and firing-reset coroutines, so the firing value 4 set below
			// is not turned back to 0 by this script.
			StopAllCoroutines();
			tD_Info.Show_OutOfAmmo();
			playerJoystick_Script.firing = 4;
			player_WeapControl_Script.ShowAmount();
		}
	}
	
	IEnumerator MuzzleFlashDisable(){
		yield return new WaitForSeconds(0.2f);
		MuzzleDisable();
	}
	
	void MuzzleDisable(){
		if(muzzle.activeSelf){
			muzzle.SetActive(false);
			((Behaviour)transform.FindChild("HaloLight").transform.GetComponent("Halo")).enabled = false;
		}
	}
	
	IEnumerator StartHandgunWait(){
		yield return new WaitForSeconds(0.5f);
		playerJoystick_Script.firing = 0;
	}
}
