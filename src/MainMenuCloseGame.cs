using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;



/// <summary>
/// Back button needs two presses within 2 seconds to quit; the first press shows this Text as a
/// prompt.
/// </summary>
public class MainMenuCloseGame : MonoBehaviour 
{
    //Define variables here
    //ints
    int state;

	// Use this for initialization
	void Start () 
    {
        //Initialize the variables here
        state = 0;
        GetComponent<Text>().enabled = false;
	}//END OF START METHOD
	
	// Update is called once per frame
	void Update () 
    {
        //The first press of the back button only shows a text message,
        //the second press closes the game
        if (Input.GetKeyUp(KeyCode.Escape))//BACK BUTTON
        {
            //Start with this first
            ++state;

            // state counts presses: 1 opens the 2 second window, 2 quits.
            if(state == 1)
            {
                GetComponent<Text>().enabled = true;
                StartCoroutine(Show());
            } 

            if(state == 2)
            {
                 // Moving state past 2 keeps Show from resetting it and hiding the prompt while
                 // the app quits.
                 state = 3;
                 StopCoroutine(Show());
                 Application.Quit();
            } 
        }
	}//END OF UPDATE METHOD


    //Show method
    IEnumerator Show()
    {
       yield return new WaitForSeconds(2.0f); //2 seconds to exit timer
        
       //Now after 2 seconds
       if(state > 0 && state < 2)
       {
            // No second press arrived in time, so return to 0; the next press starts a fresh
            // window.
            state = 0;
            GetComponent<Text>().enabled = false;       
       } 
    }//END OF HIDE METHOD
        
}//END OF MAIN MENU CLOSE GAME SCRIPT
