/*
 * When this object touches anything not tagged "Zombies", it spawns a copy of the scene's
 * "BulletSmoke" here, spun randomly, turned to face the main camera and removed after one second.
 */
using UnityEngine;

public class BulletDecal_Script : MonoBehaviour {

	GameObject cameraMain;
	GameObject bulletSmoke;

	float destructionTime;

	public bool SendToGarbage;

	void Start () {
		cameraMain = GameObject.FindWithTag ("MainCamera");
		bulletSmoke = GameObject.Find ("BulletSmoke");
	}//END OF START

	void Update () {
		
	}//END OF UPDATE

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag != "Zombies") {
			CreateBulletSmoke ();
		}
	}//END OF ONTRIGGERENTER

	public void CreateBulletSmoke () {
		// The int form of Random.Range gives whole degrees from 0 to 359, added to this object's
		// own z rotation.
		Quaternion Angle = Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y, 
			                   transform.eulerAngles.z + (Random.Range (0, 360)));
		GameObject newBulletSmoke = Instantiate (bulletSmoke, transform.position, Angle) as GameObject;
		newBulletSmoke.transform.LookAt (cameraMain.transform.position);
		Destroy (newBulletSmoke, 1.0f);


	}//END OF CREATEBULLETSMOKE






}
