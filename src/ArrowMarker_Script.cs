using UnityEngine;
using System.Collections;

/// <summary>
/// Bobs the marker along its own up axis: one second up, one second down, then it snaps back to
/// where it started and repeats.
/// </summary>
public class ArrowMarker_Script : MonoBehaviour
{
    //Define variables here
    //Vector3
    Vector3 startPos;


	// Use this for initialization
	void Start ()
    {
        //Initialize variables here
        startPos = transform.position;
        StartCoroutine(StopMovingUp());
        // Up runs every 0.01 s and each call moves 0.02 units, so the distance covered depends on
        // how many calls fit into the one-second timer.
        InvokeRepeating("Up", 0.0f, 0.01f);

	}//END OF START METHOD


    //Coroutine for timer
    IEnumerator StopMovingUp()
    {
        yield return new WaitForSeconds(1);
        CancelInvoke("Up");
        //Start moving the marker down
        StartCoroutine(StopMovingDown());
        InvokeRepeating("Down", 0.0f, 0.01f);

    }//END OF STOP MOVING UP COROUTINE


    //Coroutine for timer
    IEnumerator StopMovingDown()
    {
        yield return new WaitForSeconds(1);
        CancelInvoke("Down");
        // Snapping back to startPos means any difference between the up and down call counts never
        // adds up over many cycles.
        Reset();
    }//END OF STOP MOVING DOWN COROUTINE


    //Method to move up the marker
    void Up()
    {
        // TransformDirection makes the step follow the object's rotation, so a tilted marker bobs
        // along its tilt.
        transform.position += transform.TransformDirection(Vector3.up * 0.02f); //The straight up transition when this method is called.
    }//END OF UP METHOD



    //Method to move down the marker
    void Down()
    {
        transform.position += transform.TransformDirection(Vector3.down * 0.02f); //The straight down transition when this method is called.

    }//END OF DOWN METHOD


    //Method to reset the marker after bouncing back and forth baack to its original position to break the animation and reset it
    void Reset()
    {
        transform.position = startPos; //reset position
        InvokeRepeating("Up", 0.0f, 0.01f);
        StartCoroutine(StopMovingUp());
    }//END OF RESET METHOD

}//END OF ARROW MARKER SCRIPT
