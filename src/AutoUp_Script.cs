using UnityEngine;

/// <summary>
/// Must sit under the player: Start takes the parent as the object to lift.
/// </summary>
public class AutoUp_Script : MonoBehaviour
{
    //GameObject access
    GameObject player;

	// Use this for initialization
	void Start ()
    {
        //Get the access to the player
        player = transform.parent.gameObject;
	}//END OF START METHOD

	

    //Trigger to make palyer auto jump up
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "JumpHighCollision")
        {
            // Dividing by timeScale keeps the lift at about 5 units per real second. At timeScale
            // 2, deltaTime doubles and the division cancels it.
            player.transform.position += Vector3.up * 5 * Time.deltaTime / Time.timeScale;
        }
    }//END OF TRIGGER METHOD


    //Trigger to make palyer auto jump up if stay
    void OnTriggerStay(Collider other)
    {
        if(other.tag == "JumpHighCollision")
        {
            player.transform.position += Vector3.up * 5 * Time.deltaTime / Time.timeScale;
        }
    }//END OF TRIGGER METHOD




}//END OF AUTO UP SCRIPT CLASS
