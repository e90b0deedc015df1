using UnityEngine;
using UnityEngine.UI;//We want to have access to all images
using System.Collections.Generic; //We want to hold data in lists like the gameobjects
using UnityEngine.SceneManagement;


/// <summary>
/// Button targets for the store scene.
/// </summary>
public class StoreManager_Script : MonoBehaviour
{
    //Method to buy the weapons pack
    public void Purchase_Weapons_And_UnlockLevels()
    {  
        // The purchase itself is handled by MyUnity_IAP on an object named "UnityIAP", which must
        // exist.
        GameObject.Find("UnityIAP").GetComponent<MyUnity_IAP>().Buy_Weapons_Pack();       
    }//END OF METHD***********************************







    //Method to go back to the main menu
    public void GoTo_MainMenu()
    {
        // "MainMenu" must be in the build scene list.
        SceneManager.LoadScene("MainMenu");
    }//END OF METHOD*****************************************



}//END OF STOREMANAGER
