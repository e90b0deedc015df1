using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button target; "MainMenu" must be in the build scene list.
/// </summary>
public class Tips_Script : MonoBehaviour
{
    //Method to go back to the main menu
    public void BackToMainMenu()
    {
        //Load the main menu
        SceneManager.LoadScene("MainMenu");
    }//END OF BACK TO MAIN MENU METHOD*************************


}//END OF TIPS MENU
