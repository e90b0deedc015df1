using UnityEngine;
using UnityEngine.Advertisements;//We want to have access to these advertisements.

/// <summary>
/// Kept across scene loads so the ad result still arrives after a level change.
/// </summary>
public class UnityAds : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        //Set this to not get destroyed when switching level
        DontDestroyOnLoad(this.gameObject);
	}//END OF START METHOD***********************************




    
    //Method to show the rewarded video ad
    public void ShowRewardedAd()
    {


        // When the placement is not ready, nothing is shown and no callback runs, so isShowingAd
        // is not cleared here.
        if(Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }//END OF METHOD***********************************************





    //Method to handle the result after the ad
    void HandleShowResult (ShowResult result)
    {
         // All three outcomes are handled the same way; there is no reward difference between
         // finishing and skipping.
         switch (result)
         {
                    // Needs an object named "LevelManager" with TD_LevelManager in the scene that
                    // is open when the ad ends.
                    case ShowResult.Finished:
                         //Set this to false 
                        GameObject.Find("LevelManager").GetComponent<TD_LevelManager>().isShowingAd = false;
                        

                         //Start resume the game and go 1x speed after the ad.
                        GameObject.Find("LevelManager").GetComponent<TD_LevelManager>().PAUSEGAME();

                        break;

                    case ShowResult.Skipped:
                         //Set this to false 
                        GameObject.Find("LevelManager").GetComponent<TD_LevelManager>().isShowingAd = false;
                        

                         //Start resume the game and go 1x speed after the ad.
                        GameObject.Find("LevelManager").GetComponent<TD_LevelManager>().PAUSEGAME();
                        break;

                    case ShowResult.Failed:
                        //Set this to false 
                        GameObject.Find("LevelManager").GetComponent<TD_LevelManager>().isShowingAd = false;
                        

                         //Start resume the game and go 1x speed after the ad.
                        GameObject.Find("LevelManager").GetComponent<TD_LevelManager>().PAUSEGAME();
                        break;
         }
    }//END OF METHOD****************************************











}//END OF UNITY ADS
