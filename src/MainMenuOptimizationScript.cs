using UnityEngine;

//Script for the trigger to turn off and turn on optimizations depending on the camera trigger when looking
//at the main menu.

public class MainMenuOptimizationScript : MonoBehaviour
{
    //When entering area
    void OnTriggerEnter(Collider other)
    {
        // The other collider must carry the OptimTrigger tag and have a direct child named
        // "Optimizations".
        if(other.gameObject.tag == "OptimTrigger")
        {
            // Transform lookup returns null when the child is missing, and then this line throws.
            other.transform.FindChild("Optimizations").gameObject.SetActive(false);
        }
    }//END OF ENTER TRIGGER METHOD


    //When staying in area
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "OptimTrigger")
        {
            // Repeated every physics step while inside, so the child stays off for as long as the
            // overlap lasts.
            other.transform.FindChild("Optimizations").gameObject.SetActive(false);
        }
    }//END OF STAY TRIGGER METHOD

    //Whne exiting area
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "OptimTrigger")
        {
            // Leaving the area turns the child back on.
            other.transform.FindChild("Optimizations").gameObject.SetActive(true);
        }
    }//END OF EXIT TRIGGER METHOD

}//END OF MAINMENU OPTIMIZATION SCRIPT
