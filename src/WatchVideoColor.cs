using UnityEngine;
using UnityEngine.UI;

public class WatchVideoColor : MonoBehaviour
{
    //Ints
    int state;

	// Use this for initialization
	void Start ()
    {
        state = 0;
        // Toggles every 0.5 s, so a full cycle of both colours takes 1 s.
        InvokeRepeating("ChangeColor", 0.0f, 0.5f);
	}//END OF START METHOD


    //Method to switch between the two colors
    void ChangeColor()
    {
        if(state == 0)
        {
            OriginalColor();
        }
        else
        {
            WhiteColor();
        }
    }//END OF CHANGE COLOR METHOD


    //Method to set the original color of the text
    void OriginalColor()
    {
        // 225/255 ≈ 0.88 for green and blue, with red at 0.
        gameObject.GetComponent<Text>().color = new Color(0, 225f / 255, 225f / 255);
        // Flips state so the next call shows white.
        state = 1;
    }//END OF ORIGINAL COLOR METHOD


    //Method to set the text white
    void WhiteColor()
    {
        gameObject.GetComponent<Text>().color = Color.white;
        state = 0;
    }//END OF WHITE COLOR METHOD

}//END OF WATCH VIDEO COLOR SCRIPT
