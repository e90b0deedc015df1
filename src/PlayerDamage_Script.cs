/*
 * Makes a damage object named "PlayerDamageClone" rise at upSpeed for stopTimer seconds. It then
 * parks the object at the ItemWait position, hides it, renames and retags it as garbage, and
 * disables this script. The state field steps through 0, 1, 2 and 3 so that the timer coroutine
 * starts only once.
 */
using UnityEngine;
using System.Collections;

public class PlayerDamage_Script : MonoBehaviour {

	GameObject itemWait;
	Vector3 itemWaitPosition;

	public int state;
	float upSpeed;
	float stopTimer;

	void Start () {
		itemWait = GameObject.Find ("ItemWait");
		itemWaitPosition = itemWait.transform.position;
		state = 0;
		upSpeed = 5f;
		stopTimer = 5f;
	}

	void Update () {
		if (this.gameObject.name == "PlayerDamageClone" && state == 0) {
			state = 1;
		}
		if (state == 1) {
			state = 2;
			StartCoroutine (StopGoingUpTimer (stopTimer));
		}
		if (state == 2) {
			this.transform.Translate (Vector3.up * upSpeed * Time.deltaTime);
		}
	}

	IEnumerator StopGoingUpTimer (float stopTimer) {
		yield return new WaitForSeconds (stopTimer);
		state = 3;
		this.transform.position = itemWaitPosition;
		this.GetComponent<MeshRenderer> ().enabled = false;
		this.gameObject.name = "Trash";
		this.gameObject.tag = "isGarbage";
		this.GetComponent<PlayerDamage_Script> ().enabled = false;
	}
	
}
