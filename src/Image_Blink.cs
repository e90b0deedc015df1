using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Image_Blink : MonoBehaviour
{
    //UI Image
    Image ArrowImage;

	// Use this for initialization
	void Start ()
    {
        //Get the image and hide it
        ArrowImage = GetComponent<Image>();
        // Hidden until something external starts Blink.
        ArrowImage.enabled = false;
	}//END OF START METHOD


    //Coroutine to switch the image on and off
    public IEnumerator Blink()
    {
        // The delay follows frame time: at 60 fps it is 10 × 0.0167 ≈ 0.17 s per toggle.
        yield return new WaitForSeconds(10 * Time.deltaTime);
        // Stopping every coroutine on this component before restarting keeps one blink loop
        // running.
        StopAllCoroutines();

        if(!ArrowImage.enabled)
        {
            ArrowImage.enabled = true;
        }
        else
        {
            ArrowImage.enabled = false;
        }

        StartCoroutine(Blink());
    }//END OF BLINK COROUTINE

}//END OF IMAGE BLINK SCRIPT
