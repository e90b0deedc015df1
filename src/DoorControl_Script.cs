/*
 * Swings this door about its local y-axis by reading the flags of its "FrontCollider" and
 * "BackCollider" children each frame. A front touch turns it toward 90 degrees below its starting
 * heading and a back touch toward 90 degrees above. With neither flag set, it returns to the
 * rotation stored at Start.
 */
using UnityEngine;

public class DoorControl_Script : MonoBehaviour {

	Transform frontCollision;
	DoorFrontCollider_Script doorFrontCollider_Script;
	Transform backCollision;
	DoorBackCollider_Script doorBackCollider_Script;

	Quaternion doorAngle;
	float doorAngle_Y;
	Quaternion frontRotateLimit;
	Quaternion backRotateLimit;

	float rotateSpeed;



	void Start () {

		frontCollision = gameObject.transform.FindChild ("FrontCollider");
		doorFrontCollider_Script = frontCollision.GetComponent <DoorFrontCollider_Script> ();

		backCollision = gameObject.transform.FindChild ("BackCollider");
		doorBackCollider_Script = backCollision.GetComponent <DoorBackCollider_Script> ();
		doorAngle = transform.localRotation;
		doorAngle_Y = transform.localEulerAngles.y;

		// Example: a door starting at y = 30 opens to y = -60 from the front and to y = 120 from
		// the back; the limits drop any starting x and z rotation.
		frontRotateLimit = Quaternion.Euler (0, doorAngle_Y - 90.0f, 0);
		backRotateLimit = Quaternion.Euler (0, doorAngle_Y + 90.0f, 0);
		rotateSpeed = 2.0f;
	}//END OF START

	void Update () {
		if ((transform.localRotation != doorAngle) &&
		    (!doorFrontCollider_Script.playerTouchedFront && 
		    !doorBackCollider_Script.playerTouchedBack)) {
			ResetDoor ();
		}

		if (doorFrontCollider_Script.playerTouchedFront) {
			OpenDoorFront ();
		}

		// When both flags are set, both calls run in one frame and their steps pull in opposite
		// directions.
		if (doorBackCollider_Script.playerTouchedBack) {
			OpenDoorBack ();
		}

	}//END OF UPDATE

	void OpenDoorFront () {
		// RotateTowards turns at most 2 degrees per call and never passes the limit, so a full
		// 90-degree swing takes 45 frames.
		transform.localRotation = Quaternion.RotateTowards (transform.localRotation, 
			                                       frontRotateLimit, 2.0f);
	}//END OF OPENDOORFRONT

	void OpenDoorBack () {
		transform.localRotation = Quaternion.RotateTowards (transform.localRotation, 
			backRotateLimit, 2.0f);
	}//END OF OPENDOORBACK

	void ResetDoor () {
		transform.localRotation = Quaternion.RotateTowards (transform.localRotation, 
			                                  doorAngle, rotateSpeed);
	}//END OF OFRESETDOOR




}
