using UnityEngine;

/// <summary>
/// Rotates and zooms the main menu camera while touches rest on four GUITexture buttons found by
/// name at Start.
/// </summary>
public class MainMenuCameraControl : MonoBehaviour
{
    //GameObject Access
    GameObject mainMenuRotateLeft;
    GameObject mainMenuRotateRight;
    GameObject mainMenuZoomIn;
    GameObject mainMenuZoomOut;
    GameObject cameraMain;

    //Float variables
    float nowZoomAmount;
    float zoomSpeed;
    float zoomInLimit;
    float cameraRotateSpeed;

	// Use this for initialization
    void Start()
    {
        //Get the access to the game objects
        mainMenuRotateLeft = GameObject.Find("MainMenuRotateLeft");
        mainMenuRotateRight = GameObject.Find("MainMenuRotateRight");
        mainMenuZoomIn = GameObject.Find("MainMenuZoomIn");
        mainMenuZoomOut = GameObject.Find("MainMenuZoomOut");
        // These names must match scene objects exactly; a miss leaves the field null, and the
        // first touch then fails.
        cameraMain = GameObject.Find("Main Camera");

        //Get the current field of view and set it the zoom amount
        nowZoomAmount = cameraMain.GetComponent<Camera>().fieldOfView;
        // Zoom rate in degrees of field of view per second.
        zoomSpeed = 10;
        // nowZoomAmount is never changed after this, so the starting field of view is also the
        // zoom-out cap. A start of 60 gives a zoom-in floor of 10.
        zoomInLimit = nowZoomAmount - 50;
        // Yaw rate in degrees per second.
        cameraRotateSpeed = 20;
    }//END OF START METHOD






    // LateUpdate is called once per frame after Update
    void LateUpdate()
    {
        //Track whenever touching the screen and execute all the methids
        if (Input.touches.Length <= 0)
        {
            //No Touch
        }
        else //Some kind of touch 
        {
           
            //Loop through all current touches
            for (int i = 0; i < Input.touchCount; ++i)
            {
                //check if the touch matches our rotate buttons position
                if (mainMenuRotateLeft.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    //In euler angles the camera.transform.eulerAngles.X is for pitch. Y is for Yaw rotation (looks left to right). and Z for roll
                    Quaternion q = Quaternion.Euler(cameraMain.transform.eulerAngles.x, cameraMain.transform.eulerAngles.y - cameraRotateSpeed
                            * Time.deltaTime, cameraMain.transform.eulerAngles.z);
                    //Start touch
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        // Only the Began, Stationary and Ended phases apply a step. A finger
                        // sliding on the button (Moved) does not rotate the camera. Each touch is
                        // checked against every button, so two fingers on one button apply two
                        // steps in a frame.
                        cameraMain.transform.rotation = q;
                    }
                    //Middle touch
                    if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                    {
                        cameraMain.transform.rotation = q;
                    }
                    //if the touch is in ending phase of touch
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        cameraMain.transform.rotation = q;
                    }
                } //ENF OF IF STATEMENT FOR MENU ROTATE LEFT
                // Same as the left button, but adds to yaw instead of subtracting.
                if (mainMenuRotateRight.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    //In euler angles the camera.transform.eulerAngles.X is for pitch. Y is for Yaw rotation (looks left to right). and Z for roll
                    Quaternion q2 = Quaternion.Euler(cameraMain.transform.eulerAngles.x, cameraMain.transform.eulerAngles.y + cameraRotateSpeed 
                            * Time.deltaTime, cameraMain.transform.eulerAngles.z);
                    //Start touch
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        cameraMain.transform.rotation = q2;
                    }
                    //Middle touch
                    if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                    {
                        cameraMain.transform.rotation = q2;
                    }
                    //if the touch is in ending phase of touch
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        cameraMain.transform.rotation = q2;
                    }
                }//END OF IF STATEMENT FOR MENU ROTATE RIGHT
                //Set the variables
                if (mainMenuZoomIn.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                {
                    // The field of view is read before the step, so the limit test uses the value
                    // from before this touch.
                    float fieldOfVision = cameraMain.GetComponent<Camera>().fieldOfView;
                    // Reset for each touch, so one touch's phase never carries over to the next.
                    bool mustDoTouch = false;//set this to false to account for the action, each seperate updates again.
                      

                    //Start touch
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        mustDoTouch = true;//True means the code are going to executed when this gets triggered
                    }
                    //Middle touch
                    if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                    {
                        mustDoTouch = true;//True means the code are going to executed when this gets triggered
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        mustDoTouch = true;//True means the code are going to executed when this gets triggered
                    }
                    
                    //if the tests we checked were true
                    if(mustDoTouch == true && fieldOfVision > zoomInLimit)
                    {//set the speed acoring to the zoom level
                        // The check comes before the subtraction, so the view can end up to one
                        // step below zoomInLimit. At 60 fps a step is 10 × 0.0167 ≈ 0.17 degrees.
                        cameraMain.GetComponent<Camera>().fieldOfView -= zoomSpeed * Time.deltaTime;
                    }
                }//END OF ZOOM IN METHOD
                     //Set the variables
                     if (mainMenuZoomOut.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                     {
                         float fieldOfVision = cameraMain.GetComponent<Camera>().fieldOfView;
                         bool mustDoTouch = false;//set this to false to account for the action, each seperate updates again.
                       

                         //Start touch
                         if (Input.GetTouch(i).phase == TouchPhase.Began)
                         {
                             mustDoTouch = true;//True means the code are going to executed when this gets triggered
                         }
                         //Middle touch
                         if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                         {
                             mustDoTouch = true;//True means the code are going to executed when this gets triggered
                         }
                         if (Input.GetTouch(i).phase == TouchPhase.Ended)
                         {
                             mustDoTouch = true;//True means the code are going to executed when this gets triggered
                         }
                    
                         //if the tests we checked were true
                         if(mustDoTouch == true && fieldOfVision < nowZoomAmount)
                         {//set the speed acoring to the zoom level
                             // Likewise this can end up to one step above the starting field of
                             // view.
                             cameraMain.GetComponent<Camera>().fieldOfView += zoomSpeed * Time.deltaTime;
                         }
                     }//END OF ZOOM OUT METHOD
            }//END OF FOR LOOP
        }//END OF THE INPUT.TOUCHES
    }//END OF UPDATE METHOD

}//END OF MAIN MENU CONTROL SCRIPT
