/*
 * Lifts its parent while this trigger stays in a "Stair" collider. On touching "SideSolid" it
 * sends the parent sliding left or right at random until that overlap ends.
 */
using UnityEngine;

public class AJump_Script : MonoBehaviour {

	GameObject thisParent;
	bool SideChoosen;

	void Start () {
		thisParent = transform.parent.gameObject;
		SideChoosen = false;
	}

	void OnTriggerEnter (Collider other) {
		
	}//END OF ONTRIGGERENTER

	void OnTriggerStay (Collider other) {
		if (other.name == "Stair") {
			thisParent.transform.Translate (Vector3.up * 0.2f);
		}
		if (other.name == "SideSolid") {
			if (!SideChoosen) {
				// Set before Choose_Side so later stay callbacks during the same overlap start no
				// second repeating move.
				SideChoosen = true;
				Choose_Side ();
			}
		}
	}//END OF ONTRIGGERSTAY
	void OnTriggerExit (Collider other) {
		if (other.name == "SideSolid") {
			SideChoosen = false;
			CancelInvoke ();
		}
	}//END OF ONTRIGGEREXIT

	void Choose_Side() {
		// With int bounds the top is excluded, so Side is 0 or 1.
		int Side = Random.Range (0, 2);
		if (Side == 0) {
			InvokeRepeating ("MoveLeft", 0, 0.01f);
		} else if (Side == 1) {
			InvokeRepeating ("MoveRight", 0, 0.01f);
		}
	}//END OF CHOOSE_SIDE

	void MoveLeft() {
		thisParent.transform.Translate (-Vector3.right * 0.06f);
	}//END OF MOVELEFT
	void MoveRight() {
		thisParent.transform.Translate (Vector3.right * 0.06f);
	}//END OF MOVERIGHT

}
