using UnityEngine;
using UnityEngine.SceneManagement;

public class StorySceneScript : MonoBehaviour
{
    //Define variables here
    GameObject loadingBar;


	// Use this for initialization
	void Start ()
    {
        //Initialize variables here
        loadingBar = GameObject.Find("LoadingBar");
        // Hidden here rather than in the scene, because GameObject.Find cannot find objects that
        // are already inactive.
        loadingBar.SetActive(false);
	}//END OF START METHOD



    //Load a new level through the play button
    public void PlayGame()
    {
        //Loading scene is the scene name
        //Currently play level 1 since there is only 1
        loadingBar.SetActive(true);
        // The bar is turned on just before loading; "Level1" must be in the build scene list.
        SceneManager.LoadScene("Level1"); 
    }//END OF LOAD LEVEL METHOD



    //Method to go back to the main menu
    public void GoToMainMenu()
    {
        //Loading scene is the scene name
        SceneManager.LoadScene("MainMenu"); 
    }//END OF LOAD LEVEL METHOD
}//END OF STORY SCENE SCRIPT CLASS
