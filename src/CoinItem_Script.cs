using UnityEngine;
using System.Collections;

public class CoinItem_Script : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    //Destroy the coins the player dropped.
    void OnCollisionEnter(Collision other) {

        // Every collision with anything not tagged "Anything" starts another 10-second coroutine.
        if (other.gameObject.tag != "Anything") {

            StartCoroutine(DestroyThis());

        }

    }

    IEnumerator DestroyThis() {

        //Wait a little.
        yield return new WaitForSeconds(10f);

        //Search every child.
        Transform[] Children = GetComponentsInChildren<Transform>();
        // Flags this drop's "DestructCoins" children only. Each must carry SmallItems_Script.
        // Detaching first lets the children outlive this object and vanish on their own timers.
        foreach (Transform children in Children) {
            if (children.tag == "DestructCoins") {
                children.GetComponent<SmallItems_Script>().timerDestroy = true;
            }
        }

        //Unparent.
        transform.DetachChildren();

        //Destroy.
        Destroy(gameObject);

    }

}
