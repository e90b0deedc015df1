/*
 * Throws shurikens, using the held shuriken as a template for each copy. When the joystick's
 * firing code is 1, Release_Shuriken spends one from the player's count and clones this object
 * ahead of it. The clone's own copy of this component then moves it forward through repeated
 * GoForward calls and destroys it after two seconds. OnTriggerEnter stops the clone when it hits
 * something solid. The firing code goes from 1 to 4 and back to 0 within one call.
 */
using UnityEngine;
using System.Collections;

public class Shuriken_Script : MonoBehaviour {

    GameObject info_Text;
    TD_Info tD_Info;

    GameObject audioManager;
    Audio_Script audio_Script;

    public int switchedOn;
    public bool isHoldingThis;
    GameObject player;
    Player_WeapControl_Script player_WeapControl_Script;
    public ObjectsControl_Script objectsControl_Script;
    PlayerJoystick_Script playerJoystick_Script;
    Vector3 thisSize;

    public bool used;
    public bool Damaged;

    // Use this for initialization
    void Start () {

        info_Text = GameObject.Find("Info_Text");
        tD_Info = info_Text.GetComponent<TD_Info>();

        // Sound is optional: with no AudioManager in the scene, audio_Script stays null and every
        // sound call is skipped.
        if (GameObject.Find("AudioManager") != null)
        {
            audioManager = GameObject.Find("AudioManager");
            audio_Script = audioManager.GetComponent<Audio_Script>();
        }
        else
        {
            audioManager = null;
            audio_Script = null;
        }

        player = GameObject.FindWithTag("Player");
        player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
        objectsControl_Script = player.GetComponent<ObjectsControl_Script>();
        playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();
        // Each clone's size comes from this scale taken at start, not from the clone's current
        // scale.
        thisSize = transform.localScale;

        used = false;
        Damaged = false;

  

    }

    public void Release_Shuriken()
    {
        if (playerJoystick_Script.firing == 1)
        {

            if (player_WeapControl_Script.ShurikenAmount > 0)
            {
                // If the hold area has not signalled release, firing stays 1, so a later call
                // tries the throw again.
                if (player.GetComponent<HoldAreaPosition_Script>().releaseHold)
                {
                    player_WeapControl_Script.ShurikenAmount--;
                    if (audio_Script != null)
                    {
                        audio_Script.Play_MeleeSwingSound();
                    }

                    GameObject clone = Instantiate(gameObject, transform.position + transform.forward * 1, transform.rotation) as GameObject;
                    clone.name = "ShurikenClone";
                    // The clone gets twice the template's scale; a template at (0.5, 0.5, 0.5)
                    // gives a clone at (1, 1, 1).
                    clone.transform.localScale = thisSize *2;
                    // Pitch is set to zero while yaw and roll are kept, so the shuriken flies
                    // level along the player's heading.
                    clone.transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, transform.eulerAngles.z);

                    // The clone copies the template's collider state, and physics, the timer and
                    // movement are set up only when that collider was disabled.
                    if (!clone.GetComponent<Collider>().enabled)
                    {
                        clone.transform.parent = null;


                        clone.GetComponent<Collider>().enabled = true;
                        clone.GetComponent<Collider>().isTrigger = true;

                        clone.gameObject.AddComponent<Rigidbody>();
                        clone.gameObject.GetComponent<Rigidbody>().useGravity = false;
                        clone.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                        // The coroutine runs on the clone, so its two-second timer belongs to the
                        // clone.
                        clone.GetComponent<Shuriken_Script>().StartCoroutine(TimerStarted(clone));

                        // Each GoForward call moves the clone 0.3 units along its own forward
                        // axis.
                        clone.GetComponent<Shuriken_Script>().InvokeRepeating("GoForward", 0f, 0.01f);




                    }

                    playerJoystick_Script.firing = 4;

                }
            }
            else
            {
                tD_Info.Show_OutOfAmmo();
                playerJoystick_Script.firing = 0;

            }

            // The count display refreshes on every firing attempt, whether or not a shuriken was
            // thrown.
            player_WeapControl_Script.ShowAmount();
        }

        if (playerJoystick_Script.firing == 4)
        {
            playerJoystick_Script.firing = 0;
        }          


    }

    void GoForward()
    {

        // The child named Star spins 10 degrees around the forward axis per call, while the whole
        // object moves forward.
        GameObject star = transform.FindChild("Star").gameObject;

        transform.Translate(Vector3.forward * 0.3f);
        star.transform.Rotate(Vector3.forward * 10);

    }


    IEnumerator TimerStarted(GameObject clone)
    {
        yield return new WaitForSeconds(2);
         Destroy(clone.gameObject);



    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "JumpHighCollision" || other.tag == "Solid" || other.tag == "Dist_Sml" ||
            other.name == "SideSolid")
        {
            // Cancelling the invokes stops GoForward, so the shuriken stays where it hit until the
            // two-second timer removes it.
            CancelInvoke();
            Damaged = true;

        }


    }
}
