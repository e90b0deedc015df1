using UnityEngine;

/// <summary>
/// Holds a used flag that starts false.
/// </summary>
public class Sword_Script : MonoBehaviour {

    public bool used;


    // Use this for initialization
    void Start () {

        used = false;


    }
   
}
