/*
 * Sets playerTouchedFront while the player or a zombie enters or stays in this trigger, and clears
 * it once the player is more than 3 units from this collider; DoorControl_Script reads the flag
 * each frame.
 */
using UnityEngine;

public class DoorFrontCollider_Script : MonoBehaviour {
	public bool playerTouchedFront;

	GameObject player;

	void Start () {
		playerTouchedFront = false;
		player = GameObject.FindWithTag ("Player");
	}

	void Update () {
		
		if (player != null) {
			if (playerTouchedFront) {
				float dist = Vector3.Distance (transform.position, player.transform.position);
				float Lim = 3;
				// Only the player's distance is checked here, even when a zombie set the flag.
				if (dist > Lim) {
					playerTouchedFront = false;
				}
			}
		}

	}//END OF UPDATE

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			playerTouchedFront = true;
		} else if (other.gameObject.tag == "Zombies") {
			playerTouchedFront = true;
		}
	}//END OF ONTRIGGERENTER

	void OnTriggerStay (Collider other) {
		if (other.gameObject.tag == "Player") {
			playerTouchedFront = true;
		} else if (other.gameObject.tag == "Zombies") {
			playerTouchedFront = true;
		}
	}//END OF ONTRIGGERSTAY


}
