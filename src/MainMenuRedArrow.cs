using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slides a UI arrow 25 units left and back without stopping. Each leg lasts motionMaxTimer frames.
/// </summary>
public class MainMenuRedArrow : MonoBehaviour
{
    //Define variables here
    //Floats
    float sideAmount;
    //Vector2
    Vector2 originalPos;
    Vector2 positionSide;
    //Floats
    public float motionMaxTimer;
    public float motionTimer;
    //Ints
    public int state;

    //Start speed
    float moveSpeed;

    //UI Image
    Image image;



    //*********************//
    // Use this for initialization
    void Start()
    {
        //Initialize variables here

        //Position variables
        sideAmount = 25.0f;
        // Stored as Vector2, so the lerp targets have z = 0 whatever the starting z was.
        originalPos = gameObject.transform.position;
        // A start x of 400 gives a side point at x 375.
        positionSide = new Vector2(originalPos.x - sideAmount, originalPos.y); //send it to the left

        //Motion variables
        motionMaxTimer = 50.0f;
        // The timer counts frames, not seconds: 50 frames is about 0.83 s at 60 fps and longer at
        // lower rates.
        motionTimer = motionMaxTimer;

        //state variables
        state = 0;

        //Move Speed variables
        moveSpeed = 30.0f;

        //Image variables
        image = GetComponent<Image>();

    }//END OF START METHOD*******************


    // Update is called once per frame
    void Update()
    {
        //Shake the arrow method
        ShakeArrow_Up_Down();
    }//END OF UPDATE METHOD***************





       //Mehod to shake the arrow from side to side
       void ShakeArrow_Up_Down()
       {
            //Move the arrow from its original position to the side position
            //through a quick lerp of the position
            if(state == 0) //1 point is the start point on the left, 2nd point is the end point on the right
            {
                //Count the motion timer down each frame
                if(motionTimer > 0)
                {
                    // The lerp factor is 30 × deltaTime, about 0.5 at 60 fps, so each frame halves
                    // the gap. At 30 fps or lower it reaches 1, and Lerp clamps it, so the arrow
                    // jumps straight to the target.
                    motionTimer--;
                    //Use lerp function to move towards the side position
                    transform.position = Vector3.Lerp(transform.position, positionSide, moveSpeed * Time.deltaTime);
                }
                else if(motionTimer <= 0)
                {
                    //call the next state and reset timer for the next state looping making the arrow go back and forth
                    state = 1;
                    // A fresh count for the return leg.
                    motionTimer = motionMaxTimer;
                }
            }//END OF FIRST STATE IF STATEMENT


            // A separate if rather than else, so the frame that switches to state 1 also takes the
            // first return step.
            if(state == 1)
            {
                if(motionTimer > 0)
                {
                    motionTimer--;
                    //We use the original position variable with lerp to move back
                    transform.position = Vector3.Lerp(transform.position, originalPos, moveSpeed * Time.deltaTime); 
                }
                else if(motionTimer <= 0)
                {
                    state = 0;
                    // Back to the outward leg, which makes the motion loop forever.
                    motionTimer = motionMaxTimer;
                }
            }//END OF 2ND STATE LOOP

       }//END OF SHAKE ARROW FROM SIDE TO SIDE***************




    //EnableImage Method
    void EnableImage()
    {
        // Changes enabled only when it differs, so repeated calls leave it as it is.
        if(!image.enabled)
        {
            image.enabled = true;
        }
    }//END OF ENABLE IMAGE METHOD




    //Disable Image Method
    void DisableImage()
    {
        if(image.enabled)
        {
            image.enabled = false;
        }
    }//END OF DISABLE IMAGE METHOD

}//END OF MAIN MENU RED ARROW SCRIPT
