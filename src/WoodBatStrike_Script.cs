/*
 * Acts as a bat-strike hitbox. Once used is 1, it moves forward at 10 units per second and is
 * destroyed after 0.08 seconds. If it touches an attacking enemy's EnemHit collider, it calls
 * SwordClash on that enemy and is destroyed at once.
 */
using UnityEngine;

public class WoodBatStrike_Script : MonoBehaviour {

    public int used;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (used == 1)
        {
            Destroy(gameObject, 0.08f);

            gameObject.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 10);
        }

     }
    void OnTriggerEnter(Collider other)
    {

        if (other.name == "EnemHit")
        {


            // The body script sits five parents above the EnemHit collider.
            BodyAction_Script body_Script = other.gameObject.transform.parent.parent.parent.parent.parent.GetComponent<BodyAction_Script>();

            if (body_Script.bodyState == BodyState.attack)
            {

                body_Script.SwordClash();


                Destroy(gameObject);
            }

        }
    }
}
