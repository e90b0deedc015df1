/*
 * Keeps each level's enemy group hidden until ActivateEnemy shows the group for
 * tD_LevelManager.nowLevel, collects every object tagged "Zombies" into zomb and starts Move every
 * 0.01 seconds. Move turns each listed zombie toward the player on the horizontal plane and walks
 * it in until it is within 2 units. It strikes within 5 units and respawns beyond 500.
 * DestroyThisZombie removes entries and reports a win when zomb is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class TD_ZControl : MonoBehaviour {

	float _time;
	GameObject level_1_Enemy;
	GameObject level_2_Enemy;
	GameObject level_3_Enemy;
	GameObject level_4_Enemy;
	GameObject level_5_Enemy;
	GameObject level_6_Enemy;
	GameObject level_7_Enemy;
	GameObject level_8_Enemy;
	GameObject level_9_Enemy;
	GameObject level_10_Enemy;

	GameObject player;
	TD_LevelManager tD_LevelManager;
	public List <GameObject> zomb = new  List <GameObject>();
	int distanceAmount;

	void Start () {
		// Move divides by this: with a scale of 0.5 at Start and left unchanged, the halved
		// deltaTime is doubled back, so zombies move at real-time speed.
		_time = Time.timeScale;

		level_1_Enemy = GameObject.Find ("Level_1_Enemy");
		level_2_Enemy = GameObject.Find ("Level_2_Enemy");
		level_3_Enemy = GameObject.Find ("Level_3_Enemy");
		level_4_Enemy = GameObject.Find ("Level_4_Enemy");
		level_5_Enemy = GameObject.Find ("Level_5_Enemy");
		level_6_Enemy = GameObject.Find ("Level_6_Enemy");
		level_7_Enemy = GameObject.Find ("Level_7_Enemy");
		level_8_Enemy = GameObject.Find ("Level_8_Enemy");
		level_9_Enemy = GameObject.Find ("Level_9_Enemy");
		level_10_Enemy = GameObject.Find ("Level_10_Enemy");

		// The groups are found while still active and only then hidden, since GameObject.Find
		// skips inactive objects.
		level_1_Enemy.SetActive (false);
		level_2_Enemy.SetActive (false);
		level_3_Enemy.SetActive (false);
		level_4_Enemy.SetActive (false);
		level_5_Enemy.SetActive (false);
		level_6_Enemy.SetActive (false);
		level_7_Enemy.SetActive (false);
		level_8_Enemy.SetActive (false);
		level_9_Enemy.SetActive (false);
		level_10_Enemy.SetActive (false);

		player = GameObject.FindWithTag ("Player");
		tD_LevelManager = GameObject.Find ("LevelManager").GetComponent <TD_LevelManager> ();

		distanceAmount = 500;
	}//END OF START

	public void ActivateEnemy () {
		// Stops any earlier Move repetition, so each activation leaves only one running.
		CancelInvoke ();

		// A level outside 1 to 10 activates no group, but the list is still rebuilt and Move
		// restarted.
		switch (tD_LevelManager.nowLevel) {
		case 1:
			level_1_Enemy.SetActive (true);
			break;
		case 2:
			level_2_Enemy.SetActive (true);
			break;
		case 3:
			level_3_Enemy.SetActive (true);
			break;
		case 4:
			level_4_Enemy.SetActive (true);
			break;
		case 5:
			level_5_Enemy.SetActive (true);
			break;
		case 6:
			level_6_Enemy.SetActive (true);
			break;
		case 7:
			level_7_Enemy.SetActive (true);
			break;
		case 8:
			level_8_Enemy.SetActive (true);
			break;
		case 9:
			level_9_Enemy.SetActive (true);
			break;
		case 10:
			level_10_Enemy.SetActive (true);
			break;
		}

		// Rebuilt from every active object tagged "Zombies", including any still active from
		// earlier levels.
		zomb.Clear ();
		foreach (GameObject Bitch in GameObject.FindGameObjectsWithTag ("Zombies")) {
			zomb.Add (Bitch);
		}

		InvokeRepeating ("Move", 0, 0.01f);
	}//END OF ACTIVATEENEMY

	void Move () {

		foreach (GameObject Bitch in zomb) {
			// Destroyed objects compare equal to null in Unity, so their entries are skipped.
			if (Bitch != null) {
				ZWalkers_Script z = Bitch.GetComponent<ZWalkers_Script> ();
				// State -1 excludes the zombie from moving, turning, striking and respawning.
				if (z.State != -1) {

					Vector3 playerPos = player.transform.position;
					Vector3 bitchPos = Bitch.transform.position;

					BodyAction_Script bodyAction_Script = Bitch.GetComponent<BodyAction_Script> ();


					float speed = z.runSpeed;
					float distFollow = Vector3.Distance (bitchPos, playerPos);
					float minDistance = 2.0f;
					float atkDistance = 5.0f;
					// The target keeps the zombie's own height, so LookRotation turns it only
					// about the vertical axis.
					Vector3 rot = new Vector3 (player.transform.position.x, Bitch.transform.position.y,
						             player.transform.position.z);
					Quaternion rotation = Quaternion.LookRotation (rot - Bitch.transform.position);

					Bitch.transform.rotation = rotation;

					// Between 2 and 5 units, the zombie both closes in and may strike.
					if (distFollow > minDistance) {
						Bitch.transform.position += Bitch.transform.forward * speed * Time.deltaTime / _time;
						if (bodyAction_Script.legState == LegState.idle) {
							z.gameObject.GetComponent<BodyAction_Script> ().Walk ();
						} 

					} else {
						if (bodyAction_Script.legState == LegState.walk) {
							z.gameObject.GetComponent<BodyAction_Script> ().DontWalk ();
						}
					}

					if (distFollow <= atkDistance && bodyAction_Script.bodyState == BodyState.idle) {
						z.gameObject.GetComponent<BodyAction_Script> ().TopDownStrike ();
					}


					// Uses the distance measured before this frame's step.
					if (distFollow > distanceAmount) {
						Bitch.GetComponent <ZWalkers_Script> ().Respawn ();
					}//<---------DISTANCE WITH PLAYER------>



				}//END OF IF STATE WALK OR IDLE

			}//END OF IF THERE IS A BITCH
		}//END OF FOREACH BITCH IN ZOMB

	}//END OF MOVE

	/// <summary>
	/// Removing an object that is not in zomb changes nothing, but YouWon is still called if the
	/// list is already empty.
	/// </summary>
	public void DestroyThisZombie (GameObject this_Z) {
		zomb.Remove (this_Z);
		Destroy (this_Z);
		if (zomb.Count == 0) {
			tD_LevelManager.YouWon ();
		}
	}//END OF DESTROYTHISZOMBIE
}
