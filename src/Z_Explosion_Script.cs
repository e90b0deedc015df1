/*
 * Start and Update are both empty, so the component adds no behavior.
 */
using UnityEngine;

public class Z_Explosion_Script : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}
}
