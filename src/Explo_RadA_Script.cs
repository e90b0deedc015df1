/*
 * DestroyThis starts a coroutine that waits 0.8 seconds, then destroys this object.
 */
using UnityEngine;
using System.Collections;

public class Explo_RadA_Script : MonoBehaviour {

	void Start () {
	
	}

	public void DestroyThis(){
		StartCoroutine(BackToPosition());
	}
	
	IEnumerator BackToPosition(){
		yield return new WaitForSeconds(0.8f);
		Destroy(gameObject);
	}
}
