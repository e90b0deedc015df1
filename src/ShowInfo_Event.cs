using UnityEngine;

public class ShowInfo_Event : MonoBehaviour {
	//Closes the scroll that TD_Info.SetUpScrollSpread opens
	public void DisableInfoText () {
		GetComponent<Animator>().SetBool("OpenScroll", false);
	}//END OF METHOD
}//END OF SHOWINFO EVENT
