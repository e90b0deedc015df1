/*
 * Controls one small pickup through two public flags. When timerDestroy is set, the object is
 * destroyed after a random whole number of seconds from 1 to 19, since Random.Range excludes its
 * int maximum. When MoveUp is set, it lights its Halo and eases upward each frame. Ten seconds
 * later it is parked at the ItemWait object's position, renamed "Trash", tagged "isGarbage", and
 * has its collider and this script disabled.
 */
using UnityEngine;
using System.Collections;

public class SmallItems_Script : MonoBehaviour {

    const float rotateSpeed = 0.3f;
    private GameObject itemWait;
    private Vector3 itemWaitPosition;

    //Destroy method.
    public bool timerDestroy;
    private int RandomTimer;

    //Spawn method.
    public bool MoveUp;

    // Use this for initialization
    void Start () {

        itemWait = GameObject.Find("ItemWait");
        itemWaitPosition = itemWait.transform.position;
        RandomTimer = Random.Range(1, 20);

    }

    // Update is called once per frame
    void Update () {

        if (timerDestroy) {

            Destroy(gameObject, RandomTimer);

        }

        if (MoveUp) {
            Vector3 newPos = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);

            (gameObject.GetComponent("Halo") as Behaviour).enabled = true;

            // Lerps toward a point one unit above the current position, so it rises about 5 ×
            // deltaTime units per frame, roughly 5 units per second.
            transform.position = Vector3.Lerp(transform.position, newPos, 5f * Time.deltaTime);
            // Starts a new coroutine every frame while MoveUp is set. The first one to finish
            // clears MoveUp and disables this script.
            StartCoroutine(GoToGarbage());
        }

    }

    IEnumerator GoToGarbage() {

        yield return new WaitForSeconds(10f);

        if (gameObject.name == "CoinsItems") {

            (gameObject.GetComponent("Halo") as Behaviour).enabled = false;

        }

        MoveUp = false;
        gameObject.name = "Trash";
        gameObject.tag = "isGarbage";
        GetComponent<Collider>().enabled = false;
        transform.position = itemWaitPosition;
        GetComponent<SmallItems_Script>().enabled = false;

    }

}
