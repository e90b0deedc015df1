using UnityEngine;

public class RedSkull_Script : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    //What the wheel does. 
    public void GoUp() {

        // Moves 0.01 units up per call along the object's own up axis.
        transform.Translate(Vector3.up * 0.01f);

    }
}
