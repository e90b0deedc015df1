using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picks its behaviour from the GameObject name at Start.
/// </summary>
public class RotateObject : MonoBehaviour
{
    string thisName;
    static Dictionary<string,int> rotationLookup;

	// Use this for initialization
	void Start ()
    {
        //Initialize variables here
        thisName = gameObject.name;

        //Use a switch and case statement to determine what to rotate, the parts of the objects
        //and how the rotation will be based on the switch case
        
        switch (thisName)
        {
            // Only an object named exactly "HollowCylinder" spins; any other name does nothing.
            case "HollowCylinder":
                InvokeRepeating("RotateAround_Y", 0.0f, 0.01f);
                break;
        }


	}//END OF START METHOD*************************


    //Functions
    void RotateAround_Y()
    {
        // Turns 0.5 degrees per call around the local forward (z) axis.
        transform.Rotate(Vector3.forward * 0.5f);
    }//END OF ROTATE AROUND Y METHOD
}//END OF ROTATE OBJECT SCRIPT
