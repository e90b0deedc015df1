/*
 * Throws the held grenade as a clone and detonates it four seconds later. Release_Grenade checks
 * the joystick's firing state and the grenade count on the player, spends one grenade, clones this
 * object two units ahead and calls GoForward on the clone. The clone's TimerStarted then spawns a
 * copy of the Explo_RadiusA object, which destroys itself after 0.8 seconds, and destroys the
 * clone.
 */
using UnityEngine;
using System.Collections;

public class Grenade_Script : MonoBehaviour {
	GameObject info_Text;
	TD_Info tD_Info;
	GameObject audioManager;
	Audio_Script audio_Script;
	public int switchedOn;
	public bool isHoldingThis;
	GameObject player;
	Player_WeapControl_Script player_WeapControl_Script;
	public ObjectsControl_Script objectsControl_Script;
	PlayerJoystick_Script playerJoystick_Script;
	/// <summary>
	/// Scale taken in Start and written onto each clone.
	/// </summary>
	Vector3 thisSize;
	public bool used;

	void Start () {
		info_Text = GameObject.Find("Info_Text");
		tD_Info = info_Text.GetComponent<TD_Info>();
		// Without an AudioManager, audio_Script stays null and the swing and explosion sounds are
		// skipped.
		if(GameObject.Find("AudioManager") != null){
			audioManager = GameObject.Find("AudioManager");
			audio_Script = audioManager.GetComponent<Audio_Script>();
		}
		else{
			audioManager = null;
			audio_Script = null;
		}
		player = GameObject.FindWithTag("Player");
		player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
		objectsControl_Script = player.GetComponent<ObjectsControl_Script>();
		playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();

		thisSize = transform.localScale;
		used = false;
	}

	public void Release_Grenade () {
		if(playerJoystick_Script.firing == 1){//Manual throw
			if(player_WeapControl_Script.GrenadeAmount > 0){
				// If the hold has not been released, nothing is spent and firing stays 1.
				if(player.GetComponent<HoldAreaPosition_Script>().releaseHold){
					player_WeapControl_Script.GrenadeAmount--;
					if(audio_Script != null) audio_Script.Play_MeleeSwingSound();
					GameObject clonedGrenade = Instantiate(gameObject, transform.position + transform.forward*2, transform.rotation) as GameObject;
					clonedGrenade.transform.localScale = thisSize;
					clonedGrenade.name = "grenadeClone";
					// A clone copies the held grenade's components, so it is only launched when
					// the held grenade has no Rigidbody.
					if(clonedGrenade.GetComponent<Rigidbody>() == null){
						clonedGrenade.transform.parent = null;
						clonedGrenade.GetComponent<SphereCollider>().enabled = true;
						clonedGrenade.gameObject.AddComponent<Rigidbody>();
						clonedGrenade.GetComponent<Grenade_Script>().GoForward();
						((Behaviour)clonedGrenade.transform.FindChild("Bomb/Halo1").transform.GetComponent("Halo")).enabled = true;
						((Behaviour)clonedGrenade.transform.FindChild("Bomb/Halo2").transform.GetComponent("Halo")).enabled = true;
					}
					playerJoystick_Script.firing = 4;
				}
			}
			else{
				tD_Info.Show_OutOfAmmo();
				playerJoystick_Script.firing = 0;
			}
			player_WeapControl_Script.ShowAmount();
		}

		// Firing goes from 1 to 4 to 0 within one throw call; e.g. GrenadeAmount 3 becomes 2 and
		// firing ends at 0.
		if(playerJoystick_Script.firing == 4){
			playerJoystick_Script.firing = 0;
		}
	}

	void GoForward(){
		gameObject.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 20);
		StartCoroutine(TimerStarted());
	}

	IEnumerator TimerStarted(){
		yield return new WaitForSeconds(4f);
		GameObject OriginalExplosion = GameObject.Find("Explo_RadiusA");
		GameObject explo_RadiusA = Instantiate(OriginalExplosion, transform.position, transform.rotation) as GameObject;
		explo_RadiusA.name = "Explo_RadiusA";
		explo_RadiusA.GetComponent<Explo_RadA_Script>().DestroyThis();
		if(audio_Script != null) audio_Script.Play_ExplosionSound();
		Destroy(gameObject);
	}
}
