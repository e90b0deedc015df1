using UnityEngine;

public class TreasureLarge_Script : MonoBehaviour {

    public bool openBox;

    private GameObject largeCoinsDrop1;

    void GiveReward() {

        //Holding Gameobject.
        GameObject CreatePoint = gameObject.transform.FindChild("TreasureCreatePoint").transform.gameObject;

        //Create object.
        largeCoinsDrop1 = Instantiate(Resources.Load("TREASURES/LargeTreasure/LargeCoinsDrop1")) as GameObject;

        //Set the point of the object.
        largeCoinsDrop1.transform.position = CreatePoint.transform.position;

        //Set the rotation of the object.
        largeCoinsDrop1.transform.rotation = CreatePoint.transform.rotation;

    }

    //One Time Effect.
    void OnCollisionEnter(Collision other) {

        // openBox is set before the reward, so only the first Player collision drops coins. A
        // chest saved with openBox true never drops.
        if (!openBox) {
            if (other.gameObject.tag == "Player") {

                openBox = true;

                GiveReward();

            }
        }

    }

}
