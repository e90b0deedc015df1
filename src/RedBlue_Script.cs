using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows the red or blue ammo and status prompts for 2 seconds. Each pair has its own timer, so
/// showing one pair leaves the other running.
/// </summary>
public class RedBlue_Script : MonoBehaviour
{
	//GameObjects
    GameObject ammo_Blue;
    GameObject ammo_Red;

    GameObject status_Red;
    GameObject status_Blue;

    //Images
    Image ammo_B_Image;
    Image ammo_R_Image;

    Image status_B_Image;
    Image status_R_Image;

    // Use this for initialization
	void Start ()
    { 
        //Get the access to the images from game objects
        ammo_Blue = GameObject.Find("Ammo_Blue");
        ammo_Red = GameObject.Find("Ammo_Red");

        status_Blue = GameObject.Find("Status_Blue");
        // The scene names must match; Start reads components from these objects right away.
        status_Red = GameObject.Find("Status_Red");



        //Get access to the UI images
        ammo_B_Image = ammo_Blue.GetComponent<Image>();
        ammo_R_Image = ammo_Red.GetComponent<Image>();

        status_B_Image = status_Blue.GetComponent<Image>();
        status_R_Image = status_Red.GetComponent<Image>();


        //Hide the images
        ammo_B_Image.enabled = false;
        ammo_R_Image.enabled = false;

        status_B_Image.enabled = false;
        // All four prompts start hidden.
        status_R_Image.enabled = false;
	}//END OF START METHOD



    //method to show the ammo switch prompt for blue ammo
    public void Show_AmmoBlue()
    {
        //Reset the images first then trigger the methdot.
        DisableAmmo();

        // The coroutine is started by name, which is what lets DisableAmmo's StopCoroutine by name
        // cancel it.
        if(ammo_Blue != null)
        {
            ammo_B_Image.enabled = true;
            // Only one colour of a pair is ever visible at a time.
            ammo_R_Image.enabled = false;

            //Start the coroutine
            StartCoroutine("Reset_AmmoImages");
        }
    }//END OF AMMO BLUE SHOW



    //method to show the ammo switch prompt for red ammo
    public void Show_AmmoRed()
    {
        //Reset the images first then trigger the methdot.
        DisableAmmo();

        if(ammo_Red != null)
        {
            ammo_R_Image.enabled = true;
            ammo_B_Image.enabled = false;

            //Start the coroutine
            StartCoroutine("Reset_AmmoImages");
        }
    }//END OF AMMO RED SHOW



    //Method for the ammo delay
    IEnumerator Reset_AmmoImages()
    {
        // Counted from the most recent Show call, because each Show stops the earlier timer first.
        yield return new WaitForSeconds(2.0f);

        //Return back to their original state
        //i.e, images off

        if(ammo_Blue != null && ammo_B_Image.enabled == true)
        {
            ammo_B_Image.enabled = false;
        } 
        if(ammo_Red != null && ammo_R_Image.enabled == true)
        {
            ammo_R_Image.enabled = false;
        }    
    }//END OF AMMO RESET IMAGE COROUTINE



    //method to show the status switch prompt for blue passive ability
    public void Show_StatusBlue()
    {
        //Reset the images first then trigger the methdot.
        DisableStatus();

        // DisableStatus has just stopped any pending status timer, so this prompt gets the full 2
        // seconds.
        if(status_Blue != null)
        {
            status_B_Image.enabled = true;
            status_R_Image.enabled = false;

            //Start the coroutine
            StartCoroutine("Reset_StatusImages");
        }
    }//END OF STATUS BLUE SHOW


    //method to show the status switch prompt for red passive ability
    public void Show_StatusRed()
    {
        //Reset the images first then trigger the methdot.
        DisableStatus();

        if(status_Red != null)
        {
            status_R_Image.enabled = true;
            status_B_Image.enabled = false;

            //Start the coroutine
            StartCoroutine("Reset_StatusImages");
        }
    }//END OF STATUS RED SHOW


    //Method for the status delay
    IEnumerator Reset_StatusImages()
    {
        // Status prompts use the same 2 second rule as ammo, but their own timer.
        yield return new WaitForSeconds(2.0f);

        //Return back to their original state
        //i.e, images off

            if(status_B_Image.enabled == true)
            {
                status_B_Image.enabled = false;
            } 
            if(status_R_Image.enabled == true)
            {
                status_R_Image.enabled = false;
            }    
    }//END OF STATUS RESET IMAGE COROUTINE



    //Methods to disable the ammo manually
    public void DisableAmmo()
    {
        //For the early coroutine, to stop the coroutine
        StopCoroutine("Reset_AmmoImages");
        // Public as well, so callers can hide the ammo prompts early; the stop above keeps a stale
        // timer from acting later.
        ammo_B_Image.enabled = false;
        ammo_R_Image.enabled = false;
    }//END OF DISBALE AMMO METHOD



    //Methods to disable the status manually
    public void DisableStatus()
    {
        //For the early coroutine, to stop the coroutine
        StopCoroutine("Reset_StatusImages");
        // Hides both status prompts at once, whichever was shown.
        status_B_Image.enabled = false;
        status_R_Image.enabled = false;
    }//END OF DISBALE STATUS METHOD


}//END OF RED BLUE SCRIPT
