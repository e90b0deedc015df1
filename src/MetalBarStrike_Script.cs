/*
 * Moves forward at 10 units/s and, on hitting an attacking enemy's EnemHit collider, plays a blade
 * sound, calls SwordClash and destroys itself; a Border collider also destroys it.
 */
using UnityEngine;

public class MetalBarStrike_Script : MonoBehaviour {

	void MoveForward(){
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 10);
	}

	void OnTriggerEnter(Collider other){
		if(other.name == "EnemHit"){
			BodyAction_Script bodyAction_Script = other.gameObject.transform.parent.parent.parent.parent.parent.GetComponent<BodyAction_Script>();
			if(bodyAction_Script.bodyState == BodyState.attack){
				GameObject.Find("AudioManager").GetComponent<Audio_Script>().Blade_Play();
				bodyAction_Script.SwordClash();
				Destroy(gameObject);
			}
		}
		if(other.name == "Border"){
			Destroy(gameObject);
		}
	}
}
