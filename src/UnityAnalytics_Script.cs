using UnityEngine;
using System.Collections.Generic; //For dictionary

/// <summary>
/// Trigger_Analytics has an empty body, so calling it records nothing.
/// </summary>
public class UnityAnalytics_Script : MonoBehaviour
{
    //Method to make an triiger event
    public void Trigger_Analytics()
    {
        
    }


}//END OF UNITY ANALYTICS SCRIPT
