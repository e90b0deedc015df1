/*
 * Controls pause, win and loss through Time.timeScale and YOUWIN, and shows or hides the in-game
 * HUD together with the joysticks. It also tracks the current level from level names and loads
 * scenes. Escape toggles the pause menu only while YOUWIN is 0. The win and loss paths freeze
 * time, set YOUWIN, show the end screens through TD_Info and hide the HUD. Every scene load first
 * sets Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TD_LevelManager : MonoBehaviour {

	Audio_Script audio_Script;

	GameObject info_Text;
	TD_Info tD_info;
	public GameObject pauseMenu;
	public bool GAMEPAUSED;

	public int YOUWIN;// 0=game on, 1=youWon, 2=youLost


	GameObject player;
	GameObject ammo_Bkg;
	GameObject playerStatus;
	GameObject playerLevels;
	public int maxLevel;
	public int nowLevel;
	GameObject level_Text;
	Text levelTxt_Txt;

	public bool isShowingAd;

	void Start () {
		if (GameObject.Find ("AudioManager") != null) {
			audio_Script = GameObject.Find ("AudioManager").GetComponent<Audio_Script> ();
			audio_Script.Play_WarDrums ();
		} else {
			audio_Script = null;
		}

		info_Text = GameObject.Find ("Info_Text");
		tD_info = info_Text.GetComponent<TD_Info> ();
		player = GameObject.FindWithTag ("Player");
		ammo_Bkg = GameObject.Find ("Ammo_Bkg");
		playerStatus = GameObject.Find ("PlayerStatus");
		playerLevels = GameObject.Find ("PlayerLevels");
		maxLevel = 10;
		nowLevel = 1;
		level_Text = GameObject.Find ("Level_Text");
		levelTxt_Txt = level_Text.GetComponent<Text> ();


		// The pause menu is found while still active and only then hidden, since GameObject.Find
		// skips inactive objects.
		pauseMenu = GameObject.Find ("PauseMenu");
		if (pauseMenu != null) {
			pauseMenu.SetActive (false);
		}
		YOUWIN = 0;

		isShowingAd = false;
	}//start

	void Update () {
		// On Android, the back button also reports as KeyCode.Escape.
		if (Input.GetKeyDown (KeyCode.Escape) && YOUWIN == 0) {
			PAUSEGAME ();
		}
	}//update

	public void PAUSEGAME () {// used if on screen button
		if (isShowingAd == false) {
			// timeScale is compared exactly with 1 and 0; any other value leaves the pause state
			// unchanged.
			if (Time.timeScale == 1f) {

				if (pauseMenu.activeSelf == false) {
					audio_Script.WarDrums.Stop ();
					pauseMenu.SetActive (true);
					// A timeScale of 0 also hides the joysticks through
					// PlayerJoystick_Script.Update and stalls TD_Info's message timers.
					Time.timeScale = 0f;
				}

			} else if (Time.timeScale == 0f) {

				if (pauseMenu.activeSelf == true) {
					audio_Script.Play_WarDrums ();
					pauseMenu.SetActive (false);
					Time.timeScale = 1f;
				}
			}
		}
	}//pause

	public void ResumeTheGame () {
		if (pauseMenu.activeSelf == true) {
			pauseMenu.SetActive (false);
		}
		audio_Script.Play_WarDrums ();
		Time.timeScale = 1f;
	}//resume

	public void YouWon () {
		audio_Script.WarDrums.Stop ();
		Time.timeScale = 0f;
		YOUWIN = 1;
		tD_info.ShowYouWon_Info ();
		Deactivate_GUI ();
	}//youWon

	public void YouLost () {
		audio_Script.WarDrums.Stop ();
		audio_Script.Play_YouLostSound ();
		Time.timeScale = 0f;
		YOUWIN = 2;
		tD_info.ShowYouDied_Info ();
		Deactivate_GUI ();
	}//youLost

	public void FromGameGoToMainMenu () {
		Reset_Game ();
	}//fromGameGoToMain

	void GoBackToMainMenu () {
		Reset_Game ();
	}//goBackToMain

	void Reset_Game () {
		// Time.timeScale is global and survives LoadScene, so it is reset first; otherwise the
		// menu would start frozen after a win, loss or pause.
		Time.timeScale = 1f;
		audio_Script.playRandom_Z_Audio = false;
		audio_Script.StopAllCoroutines ();
		SceneManager.LoadScene ("MainMenu");
	}//resetGame

	public void Activate_GUI () {
		ammo_Bkg.SetActive (true);
		playerStatus.SetActive (true);
		playerLevels.SetActive (true);
		player.GetComponent<PlayerJoystick_Script> ().Activate_Joysticks ();
	}// activateGUI

	public void Deactivate_GUI () {
		ammo_Bkg.SetActive (false);
		playerStatus.SetActive (false);
		playerLevels.SetActive (false);
		player.GetComponent<PlayerJoystick_Script> ().Deactivate_Joysticks ();
	}// deactivateGUI

	/// <summary>
	/// Maps the names "Level1" through "Level10" onto nowLevel and the label, and any other name
	/// changes nothing. Only Level10 also switches the restart points.
	/// </summary>
	public void ShowLevel (string levelname) {
		switch (levelname) {
		case "Level1":
			levelTxt_Txt.text = "Level 1";
			nowLevel = 1;
			break;
		case "Level2":
			levelTxt_Txt.text = "Level 2";
			nowLevel = 2;
			break;
		case "Level3":
			levelTxt_Txt.text = "Level 3";
			nowLevel = 3;
			break;
		case "Level4":
			levelTxt_Txt.text = "Level 4";
			nowLevel = 4;
			break;
		case "Level5":
			levelTxt_Txt.text = "Level 5";
			nowLevel = 5;
			break;
		case "Level6":
			levelTxt_Txt.text = "Level 6";
			nowLevel = 6;
			break;
		case "Level7":
			levelTxt_Txt.text = "Level 7";
			nowLevel = 7;
			break;
		case "Level8":
			levelTxt_Txt.text = "Level 8";
			nowLevel = 8;
			break;
		case "Level9":
			levelTxt_Txt.text = "Level 9";
			nowLevel = 9;
			break;
		case "Level10":
			levelTxt_Txt.text = "Level 10";
			nowLevel = 10;
			SwitchRestartPoints ();
			break;
		}
	}// showLevel

	void SwitchRestartPoints () {
		Destroy (GameObject.Find ("Z_RespawnBorder"));
		// A non-trigger collider is solid and blocks movement instead of only reporting overlaps.
		GameObject.Find ("Level10_LockBorder").GetComponent<BoxCollider> ().isTrigger = false;
	}// SwitchRestartPoints

	public void RestartScene () {
		audio_Script.WarDrums.Stop ();
		Time.timeScale = 1f;
		GameObject.Find ("Loading_PleaseWait_Txt").GetComponent<Text> ().enabled = true;
		Destroy (GameObject.Find ("TryAgain_Button"));
		System.GC.Collect ();
		// Always loads Level1, whatever level is current.
		SceneManager.LoadScene ("Level1");
	}
}// class
