/*
 * At an interval of twice the frame time read in Start, moves this object to the player's y and z
 * while keeping its own x.
 */
using UnityEngine;

public class TD_ZRestart : MonoBehaviour {

	GameObject player;

	void Start () {
		player = GameObject.FindWithTag ("Player");

		InvokeRepeating ("CheckPosition", 0, 2 * Time.deltaTime);
	}

	void CheckPosition() {
		Vector3 playerPos = player.transform.position;
		transform.position = new Vector3 (transform.position.x, playerPos.y, playerPos.z);
	}




}
