using UnityEngine;

/// <summary>
/// Hides the roof while the player is inside its trigger in camera state 0, and shows it again on
/// exit.
/// </summary>
public class Roof_Vanish_Script : MonoBehaviour {

    private GameObject cameraMain;
    private CameraControl_Script cameraControl_Script;

    public int cameraStateInt;

    private BoxCollider[] boxColl;
    public BoxCollider withTrigger;
    public BoxCollider withoutTrigger;

    // Use this for initialization
    void Start () {

        cameraMain = GameObject.Find("MainCamera");
        cameraControl_Script = cameraMain.GetComponent<CameraControl_Script>();

        boxColl = GetComponents<BoxCollider>();
        // Relies on component order: the first BoxCollider must be the trigger and the second the
        // solid box.
        withTrigger = boxColl[0];
        withoutTrigger = boxColl[1];

    }

    void OnTriggerEnter(Collider other) {

        if (other.gameObject.tag == "Player") {
            //State = Battlefield.
            if (cameraControl_Script.cameraState == 0) {

                //Vanish parent.
                GetComponent<Renderer>().enabled = false;

                //Vanish all the children.
                Renderer[] rends = GetComponentsInChildren<Renderer>();
                foreach (Renderer renders in rends) {

                    renders.enabled = false;

                }

                // The solid box is off while the roof is hidden. OnTriggerExit turns it back on.
                withoutTrigger.enabled = false;

            }

        }

    }

    /// <summary>
    /// Repeats the Enter logic so a camera-state change while inside takes effect. State 1 shows
    /// the roof again but leaves the solid box off until the player leaves.
    /// </summary>
    void OnTriggerStay(Collider other) {

        if (other.gameObject.tag == "Player") {
            //State = Battlefield.
            if (cameraControl_Script.cameraState == 0) {

                //Vanish parent.
                GetComponent<Renderer>().enabled = false;

                //Vanish all the children.
                Renderer[] rends = GetComponentsInChildren<Renderer>();
                foreach (Renderer renders in rends) {

                    if (renders.enabled) {

                        renders.enabled = false;

                    }

                }

                withoutTrigger.enabled = false;

            }

            //State = Farmyard.
            if (cameraControl_Script.cameraState == 1) {

                //Show parent.
                if (!GetComponent<Renderer>().enabled) {

                    GetComponent<Renderer>().enabled = true;

                    //Show all the children.
                    Renderer[] rends = GetComponentsInChildren<Renderer>();
                    foreach (Renderer renders in rends) {

                        if (!renders.enabled) {

                            renders.enabled = true;

                        }

                    }

                    withoutTrigger.enabled = false;

                }

            }

        }

    }

    void OnTriggerExit(Collider other) {

        if (other.gameObject.tag == "Player") {

            //Undo.
            if (!GetComponent<Renderer>().enabled) {

                //Show parent.
                GetComponent<Renderer>().enabled = true;

                //Show all the children.
                Renderer[] rends = GetComponentsInChildren<Renderer>();
                foreach (Renderer renders in rends) {

                    renders.enabled = true;

                }

            }

            withoutTrigger.enabled = true;

        }

    }

}
