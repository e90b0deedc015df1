/*
 * Schedules this coin drop and its four children named Angles1 to Angles4 to be destroyed five
 * seconds after it starts. It then detaches every child, so each Angles child leaves the hierarchy
 * and is removed by its own five-second timer.
 */
using UnityEngine;

public class CoinsDropDestroy_Script : MonoBehaviour {

    private GameObject childrenAngles;

    // Use this for initialization
    void Start () {

        GameObject Angles1 = gameObject.transform.FindChild("Angles1").transform.gameObject;
        GameObject Angles2 = gameObject.transform.FindChild("Angles2").transform.gameObject;
        GameObject Angles3 = gameObject.transform.FindChild("Angles3").transform.gameObject;
        GameObject Angles4 = gameObject.transform.FindChild("Angles4").transform.gameObject;

        //Destroy
        Destroy(Angles1, 5f);
        Destroy(Angles2, 5f);
        Destroy(Angles3, 5f);
        Destroy(Angles4, 5f);
        Destroy(gameObject, 5f);

        //Parent destroy other gameobjects.
        transform.DetachChildren();

    }

}
