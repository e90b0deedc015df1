/*
 * Shows short messages on a scrolling info banner and shows the end-of-game images. Each message
 * method closes and reopens the banner, sets the text, stops every coroutine on this component and
 * starts ResetAllInfo. A newer message therefore replaces the older one and gets a fresh five
 * seconds before the banner closes and the text clears. Start hides the scroll and end images,
 * fades out the game-end mask and begins with the same timed reset. The win and loss screens
 * cancel the pending reset and close the banner if it is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TD_Info : MonoBehaviour {

	TD_LevelManager tD_LevelManager;
	Text infoText;

	GameObject gameEndMask;
	GameObject tryAgain_Image;
	GameObject youWon;

	GameObject scrollLeft;
	GameObject scrollRight;
	GameObject leftPoint;
	GameObject rightPoint;

	GameObject infoScroll;

	void Start () {

		tD_LevelManager = GameObject.Find ("LevelManager").GetComponent<TD_LevelManager> ();

		infoText = this.gameObject.GetComponent<Text> ();
		infoText.text = string.Empty;

		gameEndMask = GameObject.Find ("GameEndMask");

		tryAgain_Image = GameObject.Find ("TryAgain_Image");
		// GameObject.Find returns only active objects, so every lookup here comes before the
		// SetActive(false) call that hides it.
		tryAgain_Image.SetActive(false);
		youWon = GameObject.Find ("YouWon");
		youWon.SetActive(false);

		scrollLeft = GameObject.Find ("Scroll_Left");
		scrollRight = GameObject.Find ("Scroll_Right");
		leftPoint = GameObject.Find ("LeftPoint");
		rightPoint = GameObject.Find ("RightPoint");

		infoScroll = GameObject.Find ("InfoScroll");
		infoScroll.SetActive (false);

		ShowGame_Introduction ();
	}//start


	void SetUpScrollSpread () {
		GameObject.Find ("InfoBar").GetComponent<Animator> ().SetBool ("OpenScroll", true);
	}

	void ScrollRollFollow () {
		scrollLeft.transform.position = leftPoint.transform.position;
		scrollRight.transform.position = rightPoint.transform.position;
	}

	void ShowGame_Introduction () {
		// The third argument, false, makes the one-second fade follow Time.timeScale, so the fade
		// halts while the game is paused.
		gameEndMask.GetComponent<Image> ().CrossFadeAlpha (0.0f, 1.0f, false);
		// Run by the level manager, so a message's StopAllCoroutines here does not keep the mask.
		tD_LevelManager.StartCoroutine (DeactivateGameEndMask ());
		StartCoroutine (ResetAllInfo ());
	}

	IEnumerator DeactivateGameEndMask () {
		// Three seconds lets the one-second fade finish before the mask is switched off.
		yield return new WaitForSeconds (3);
		gameEndMask.SetActive (false);
	}

	void InfoBar_Activate () {
		infoScroll.SetActive (true);
		SetUpScrollSpread ();
		// Keeps the scroll ends pinned to the point objects, starting at once and repeating every
		// 0.01 s until CancelInvoke.
		InvokeRepeating("ScrollRollFollow", 0f, 0.01f);
	}

	void InfoBar_Deactivate () {
		// InfoBar may not be found, in which case only the scroll is hidden.
		if (GameObject.Find ("InfoBar") != null) {
			GameObject.Find ("InfoBar").GetComponent<ShowInfo_Event> ().DisableInfoText ();
		}
		// With no arguments, this cancels every pending Invoke on this component, which here is
		// the ScrollRollFollow repeat.
		CancelInvoke ();
		infoScroll.SetActive (false);
	}

	public void Show_Reloading () {
		// Closing first cancels the running pin loop, so the InvokeRepeating in InfoBar_Activate
		// does not stack a second one.
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "RELOADING";
		// Stopping first cancels the previous message's timer, so this text stays up for the full
		// five seconds.
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Show_OutOfAmmo () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		Player_WeapControl_Script p_W_C = GameObject.Find ("Player").GetComponent<Player_WeapControl_Script> ();
		// The text depends on the held weapon's name, and a name not listed leaves the previous
		// text showing. holdWeaponType must be non-null here, because its name is read without a
		// check.
		switch (p_W_C.holdWeaponType.name) {
		case "Handgun":
			infoText.text = "Out of Darts";
			break;
		case "Sword":
			infoText.text = "Sword is Damaged";
			break;
		case "Katana":
			infoText.text = "Sword is Damaged";
			break;
		case "DragonSword":
			infoText.text = "Sword is Damaged";
			break;
		case "Grenade":
			infoText.text = "Out of Bombs";
			break;
		case "Mines":
			infoText.text = "Out of Spikes";
			break;
		case "Shuriken":
			infoText.text = "Out of Stars";
			break;

		}
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Show_HealthFull () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "HEALTH INCREASED!!!";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Show_HealthIsFull () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "COME BACK WHEN WEAK";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Ammo_Ready () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "AMMO IS READY\nIN ONE OF YOUR\nAMMO BOX";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Sniper_Held () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "SNIPER";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Machinegun_Held () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "MACHINE GUN";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void AmmoTaken () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "AMMO TAKEN\nWAIT FOR REFILL";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void AmmoFull () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "WEAPONS POWERED UP";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void AmmoTaken_ComeLater () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "COME BACK LATER\nWHEN AMMO IS READY";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void FindAWeaponForAmmos () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "GET A WEAPON";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void WeaponAddedToInv () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "WEAPON TAKEN";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void WeaponsAreStrong () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "WEAPONS ARE STRONG";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void EmptyInventory () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "Inventory is Empty";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Need_TwoWeaponsToSwitch () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "Need More Weapons";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Requires_IAP () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		infoText.text = "Requires InApp Purchase";
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}

	public void Show_Level () {
		InfoBar_Deactivate ();
		InfoBar_Activate ();
		// For example, a nowLevel of 3 from the level manager gives "Entered Level 3".
		infoText.text = "Entered Level " + tD_LevelManager.nowLevel;
		StopAllCoroutines ();
		StartCoroutine (ResetAllInfo ());
	}// ShowLevel

	public void ShowYouDied_Info () {
		// Cancels the pending reset so it cannot later act on the banner over the end screen.
		StopAllCoroutines ();
		if (infoScroll.activeSelf == true) {
			InfoBar_Deactivate ();
		}
		tryAgain_Image.SetActive (true);
	}// youDied

	public void ShowYouWon_Info () {
		StopAllCoroutines ();
		if (infoScroll.activeSelf == true) {
			InfoBar_Deactivate ();
		}
		youWon.SetActive (true);
	}// youWon

	IEnumerator ResetAllInfo () {
		// WaitForSeconds counts scaled time, so this wait pauses while Time.timeScale is 0.
		yield return new WaitForSeconds (5.0f);
		InfoBar_Deactivate ();
		// Also stops any other coroutine on this component.
		StopAllCoroutines ();
		// This line still runs after StopAllCoroutines, because stopping only takes effect at this
		// coroutine's next yield and none follows.
		infoText.text = string.Empty;
	}// resetAllInfo

}// class
