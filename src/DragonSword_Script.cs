/*
 * Holds a public used flag that Start resets to false.
 */
using UnityEngine;

public class DragonSword_Script : MonoBehaviour {
	public bool used;
	void Start(){
		used = false;
	}
}
