using UnityEngine;

public class TreasureSmall_Script : MonoBehaviour {

    public bool openBox;

    private GameObject smallCoinsDrop1;

    void GiveReward() {

        //Holding Gameobject.
        GameObject CreatePoint = gameObject.transform.FindChild("TreasureCreatePoint").transform.gameObject;

        //Create object.
        smallCoinsDrop1 = Instantiate(Resources.Load("TREASURES/SmallTreasure/SmallCoinsDrop1")) as GameObject;

        //Set the point of the object.
        smallCoinsDrop1.transform.position = CreatePoint.transform.position;

        //Set the rotation of the object.
        smallCoinsDrop1.transform.rotation = CreatePoint.transform.rotation;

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
