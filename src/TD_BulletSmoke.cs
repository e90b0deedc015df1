/*
 * Destroys its own GameObject ten seconds after Used is called, counted in scaled game time.
 */
using UnityEngine;
using System.Collections;

public class TD_BulletSmoke : MonoBehaviour {

	float waitTime;

	void Start () {
		waitTime = 10f;
	}//start
	
	public void Used () {
		StartCoroutine (WaitGotoGarbage ());
	}//used

	IEnumerator WaitGotoGarbage () {
		yield return new WaitForSeconds (waitTime);
		Destroy (gameObject);
	}//waitGotoGarbag
}//class
