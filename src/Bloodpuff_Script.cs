using UnityEngine;

//Script for the blood puff effect.
public class Bloodpuff_Script : MonoBehaviour
{
    //Bools
    public bool started;


	// Use this for initialization
	void Start ()
    {
        //Init vars
        started = false;
	}//END OF START METHOD






}//END OF BLOOD PUFF SCRIPT CLASS
