/*
 * Turns touches on two on-screen sticks into player movement, turning and firing. Update hit-tests
 * touches against the move and rotate handles and stores which touch index drives each. Every
 * frame it passes those indices to MovePlayer and RotatePlayer, which place the handle under the
 * finger and act on the handle's offset from its frame. Lifting every finger releases both sticks
 * and rearms firing, and the change-weapons button is checked while the rotate stick is free.
 * Whenever Time.timeScale is not 1 the sticks are hidden, and they are shown again once time runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerJoystick_Script : MonoBehaviour {

	float _time;
	TD_Info tD_Info;
	Player_WeapControl_Script player_WeapControl_Script;
	int weaponAmount;

	GameObject cameraMain;
	CameraControl_Script cameraControl_Script;
	public int CameraState;// 0 = eagle view, 1 = behindPlayer

	GameObject moveFrame;
	GameObject moveHandle;
	Vector2 moveHandleOriginalPosition;
	public bool isMoving;
	GameObject rotateFrame;
	GameObject rotateHandle;
	Vector2 rotateHandleOriginalPosition;
	public bool isRotating;

	GameObject changeWeapons;
	public bool changeWeap;

	public int firing;
	public bool pickingUp;

	public Vector3 playerPosition;
	public Quaternion playerRotation;

	float screenHeight;
	float screenWidth;

	public int ScreenTouchCount;

	public float minMoveSpeed;
	public float maxMoveSpeed;
	public float playerMoveSpeed;
	public float rotateSpeed;

	RedBlue_Script redBlue_Script;

	int moveTouch;
	int rotateTouch;

	void Start () {
		// Time.timeScale as read at Start; movement and turning divide deltaTime by it, so at the
		// usual value of 1 this is plain deltaTime.
		_time = Time.timeScale;

		tD_Info = GameObject.Find ("Info_Text").GetComponent<TD_Info> ();
		player_WeapControl_Script = this.GetComponent<Player_WeapControl_Script> ();


		cameraMain = GameObject.Find ("MainCamera");
		cameraControl_Script = cameraMain.GetComponent<CameraControl_Script> ();
		CameraState = cameraControl_Script.cameraState;


		moveFrame = GameObject.Find ("MoveFrame");
		moveHandle = GameObject.Find ("MoveHandle");
		// The reset target for the handle is the frame's centre, not the handle's starting spot.
		moveHandleOriginalPosition = moveFrame.transform.position; // Vector2
		isMoving = false;

		rotateFrame = GameObject.Find ("RotateFrame");
		rotateHandle = GameObject.Find ("RotateHandle");
		rotateHandleOriginalPosition = rotateFrame.transform.position; // Vector2
		isRotating = false;

		changeWeapons = GameObject.Find ("ChangeWeapons");
		changeWeap = false;

		firing = 0;

		pickingUp = false;


		playerPosition = new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z); 
		playerRotation = Quaternion.identity;

		screenHeight = Screen.height;
		screenWidth = Screen.width;

		ScreenTouchCount = 0;

		minMoveSpeed = 4f;
		maxMoveSpeed = 11f;
		playerMoveSpeed = minMoveSpeed;
		rotateSpeed = 20f;

		redBlue_Script = GameObject.Find ("RedBlueControl").GetComponent<RedBlue_Script> ();

		moveTouch = 0;
		rotateTouch = 0;

	}//start

	void Update () {

		if (moveFrame.activeSelf == false) {
			Activate_Joysticks ();
		}

		if (Time.timeScale == 1f) {

			// With no finger down, both sticks snap back to their frames and firing is rearmed;
			// apart from Deactivate_Joysticks, this is the only place firing returns to 0.
			if (Input.touches.Length == 0) {
				if (isMoving == true) {
					ResetMove_Handle ();
				}

				if (isRotating == true) {
					ResetRotate_Handle ();
				}

				Reset_Firing ();
			}

			// With two fingers, both sticks can be grabbed at once, and each stores the index of
			// the touch that hit it.
			if (Input.touches.Length == 2) {
				
				for (int i = 0; i < Input.touchCount; i++) {

					Vector2 first = Input.GetTouch (i).position;

					if (moveHandle.GetComponent<GUITexture>().HitTest(first)) {
						isMoving = true;
						moveTouch = i;
					}

					if (rotateHandle.GetComponent<GUITexture>().HitTest(first)) {
						isRotating = true;
						rotateTouch = i;
					}
				}// for

				if (isRotating == false) {
					ChangeWeapsUpdate ();
				}

			}// == 2 Touches

			// With one finger, grabbing one stick releases the other, so only one stick is held.
			if (Input.touches.Length == 1) {

				for (int i = 0; i < Input.touchCount; i++) {

					Vector2 first = Input.GetTouch (i).position;

					if (moveHandle.GetComponent<GUITexture>().HitTest(first)) {
						if (isRotating == true) {
							ResetRotate_Handle ();
						}
						isMoving = true;
						moveTouch = i;
					}//move

					if (rotateHandle.GetComponent<GUITexture>().HitTest(first)) {
						if (isMoving == true) {
							ResetMove_Handle ();
						}
						isRotating = true;
						rotateTouch = i;
					}//rotate

				}// for

				if (isRotating == false) {
					ChangeWeapsUpdate ();
				}


			}// == 1 touch

			if (isMoving == true) {
				MovePlayer (moveTouch);
			}
			if (isRotating == true) {
				RotatePlayer (rotateTouch);
			}
		} else {
			Deactivate_Joysticks ();
		}

	}// update

	void Reset_Firing () {
		firing = 0;
	}

	void ResetMove_Handle () {
		isMoving = false;
		moveTouch = 0;
		moveHandle.transform.position = moveHandleOriginalPosition;
	}
	void ResetRotate_Handle () {
		isRotating = false;
		rotateTouch = 0;
		rotateHandle.transform.position = rotateHandleOriginalPosition;
	}

	public void Deactivate_Joysticks () {
		firing = 0;

		ResetMove_Handle ();
		ResetRotate_Handle ();

		moveFrame.SetActive(false);
		moveHandle.GetComponent<GUITexture>().enabled = false;
		moveHandle.SetActive(false);

		rotateFrame.GetComponent<GUITexture>().enabled = false;
		rotateFrame.SetActive (false);
		rotateHandle.GetComponent<GUITexture>().enabled = false;
		rotateHandle.SetActive(false);

		changeWeapons.SetActive (false);
	}

	public void Activate_Joysticks () {
		moveFrame.SetActive(true);
		moveHandle.GetComponent<GUITexture>().enabled = true;
		moveHandle.SetActive(true);

		rotateFrame.GetComponent<GUITexture>().enabled = true;
		rotateFrame.SetActive (true);
		rotateHandle.GetComponent<GUITexture>().enabled = true;
		rotateHandle.SetActive(true);

		changeWeapons.SetActive (true);
	}

	void MovePlayer (int touch_i) {
		if (isMoving == true) {

			Vector2 first = Input.GetTouch (touch_i).position;

			if (Input.GetTouch (touch_i).phase == TouchPhase.Began || 
				Input.GetTouch (touch_i).phase == TouchPhase.Moved ||
				Input.GetTouch (touch_i).phase == TouchPhase.Stationary
			) {

				// GUITexture positions are fractions of the screen from 0 to 1, so pixels are
				// divided by the screen size read at Start. For example, a touch at (540, 960) on
				// a 1080×1920 screen puts the handle at (0.5, 0.5).
				moveHandle.transform.position = new Vector3 (first.x/screenWidth, first.y/screenHeight, 0);
				MovePlayerAction ();

			}//if touch listen


			// Only Ended releases the stick here; a Canceled touch keeps it held until no touches
			// remain.
			if (Input.GetTouch (touch_i).phase == TouchPhase.Ended) {
				ResetMove_Handle ();
			}

		}//move
	}//movePlayer


	void MovePlayerAction () {

		Vector2 direction = moveHandle.transform.position - moveFrame.transform.position; 

		// Atan2(x, y) measures the angle clockwise from screen-up, which then becomes a yaw in
		// degrees. A handle straight right of the frame gives direction (0.1, 0), then π/2, then
		// 90°, so the player faces world +X.
		float z = (Mathf.Atan2 (direction.x, direction.y)); 

		Quaternion target = Quaternion.Euler(
		0f, z*360/(Mathf.PI*2), 0f
		);

		Vector3 mv_Move = moveHandle.transform.position - moveFrame.transform.position;
		Vector3 v3_Direction = new Vector3 (mv_Move.x, 0, mv_Move.y);

		// This method runs only while isMoving is true, so isRotating picks the branch. With the
		// move stick alone, the player turns toward the handle and walks forward. With the rotate
		// stick also held, that stick owns the facing, and the player slides along the handle's
		// direction in world space without turning.
		if (isRotating == false && isMoving == true) {
			transform.Translate (Vector3.forward * playerMoveSpeed * Time.deltaTime / _time);
			// A Lerp factor of rotateSpeed × deltaTime closes about a third of the remaining angle
			// per frame at 60 fps (20 / 60).
			transform.rotation = Quaternion.Lerp (transform.rotation, target, rotateSpeed * Time.deltaTime / _time);
		} else {
			// A handle exactly on the frame centre normalizes to a zero vector, so the player does
			// not move.
			transform.position += v3_Direction.normalized * playerMoveSpeed * Time.deltaTime / _time; 

		}

	}//movePlayerAction


	void RotatePlayer (int touch_i) {
		if (isRotating == true) {

			Vector2 first = Input.GetTouch (touch_i).position;

			if (Input.GetTouch (touch_i).phase == TouchPhase.Began || 
				Input.GetTouch (touch_i).phase == TouchPhase.Moved ||
				Input.GetTouch (touch_i).phase == TouchPhase.Stationary
			) {

				rotateHandle.transform.position = 
					new Vector3 (first.x/screenWidth, first.y/screenHeight, 0);
				RotatePlayerAction ();

			}//if touch listen


			if (Input.GetTouch (touch_i).phase == TouchPhase.Ended || Input.GetTouch (touch_i).phase == TouchPhase.Canceled) {
				ResetRotate_Handle ();
			}

		}//rotate

	}//rotatePlayer


	void RotatePlayerAction () {
		Vector2 direction = rotateHandle.transform.position - rotateFrame.transform.position; 

		float z = (Mathf.Atan2 (direction.x, direction.y)); 

		Quaternion target = Quaternion.Euler(
		0f, z*360/(Mathf.PI*2), 0f
		);
		transform.rotation = Quaternion.Lerp (transform.rotation, target, rotateSpeed * Time.deltaTime / _time);

		// Every frame the rotate stick is held tries to fire, but Firing lets only the first
		// attempt through.
		Firing ();
	}//rotatePlayerAction


	void Firing () {
		// Fires only when firing is 0 and then sets it to 1, giving one shot per hold. Firing
		// returns to 0 when all fingers lift or the sticks are deactivated.
		if (firing != 4 && firing == 0) {
			firing = 1;
			if (player_WeapControl_Script.holdWeaponType != null) {
				// Only a held weapon named "Handgun" fires here; any other held weapon still
				// triggers the red ammo display.
				switch (player_WeapControl_Script.holdWeaponType.name) {
				case "Handgun":
					GameObject.Find ("Handgun").GetComponent<HandGun_Script> ().Fire ();
					break;
				}//switch weapons
				redBlue_Script.Show_AmmoRed ();
			}
		}//firing == 0 or 1
	}//firing


	void ChangeWeapsUpdate () {
		for (int i = 0; i < Input.touchCount; i++) {
			// A touch on the button acts only in its Began phase, so holding the button does not
			// repeat the switch.
			if (changeWeapons.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) {
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					// Looks up the weapon control on the Player-tagged object; this local shadows
					// the field of the same name.
					Player_WeapControl_Script player_WeapControl_Script = GameObject.FindWithTag("Player").GetComponent<Player_WeapControl_Script>();
					// The weapon count picks the outcome: above 1 switches weapons, while exactly
					// 1 or 0 only shows a message in the info bar.
					if (player_WeapControl_Script.WeaponAmount > 1) {
						player_WeapControl_Script.ChangeWeapons ();
					} else if (player_WeapControl_Script.WeaponAmount == 1) {// show msg hold two weapons
						tD_Info.Need_TwoWeaponsToSwitch ();
					} else if (player_WeapControl_Script.WeaponAmount == 0) {// show no Weapon msg
						tD_Info.EmptyInventory ();
					}
				}
			}
		}//for
	}//changeWeapsUpdate

}//class
