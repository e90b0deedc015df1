using UnityEngine;

public class GameGod_Script : MonoBehaviour {
	//False until the weapons pack is bought (set by SaveLoad_Script.Load and by MyUnity_IAP)
	public bool Pack_Weapons_Bought;

	void Start () {
		//Keep the GameGod when switching scenes
		DontDestroyOnLoad(gameObject);
	}//END OF START METHOD*************************
}//END OF GAMEGOD SCRIPT
