/*
 * MoveForward sets a 10 units/s velocity along local forward; touching a JumpHighCollision-tagged
 * or Border-named collider destroys it.
 */
using UnityEngine;

public class HeavyStrike_Script : MonoBehaviour {

	void MoveForward(){
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 10);
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "JumpHighCollision"){
			Destroy(gameObject);
		}
		if(other.name == "Border"){
			Destroy(gameObject);
		}
	}

}
