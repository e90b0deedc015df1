/*
 * Keeps the main camera at the offset from the tagged Player captured in Start, moving it in
 * LateUpdate unless the level manager reports a pause. While time scale is exactly 1 and YOUWIN is
 * 0, touches that end on the ZoomIn or ZoomOut GUI textures step cameraState between 0 and 3 and
 * narrow or restore the field of view in 20-degree steps. Any other time scale hides both buttons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CameraControl_Script : MonoBehaviour
{
	GameObject player;

	Vector3 distanceToPlayer;

	GameObject levelManager;

	TD_LevelManager tD_LevelManager;

	public int cameraState;

	GameObject zoomIn;
	GUITexture zoomInTexture;
	GameObject zoomOut;
	GUITexture zoomOutTexture;

	float Cam_FOV_Original;
	//======================================================================================


	void Start()
	{
		transform.parent = null;

		player = GameObject.FindGameObjectWithTag("Player");

		// The offset is taken only once, so LateUpdate can subtract it every frame and the camera
		// follows the player without drift.
		distanceToPlayer = player.transform.position - transform.position;

		levelManager = GameObject.Find ("LevelManager");
		tD_LevelManager = levelManager.GetComponent<TD_LevelManager> ();

		cameraState = 0;

		zoomIn = GameObject.Find ("ZoomIn");
		zoomInTexture = zoomIn.GetComponent<GUITexture> ();

		zoomOut = GameObject.Find ("ZoomOut");
		zoomOutTexture = zoomOut.GetComponent<GUITexture> ();

		Cam_FOV_Original = Camera.main.fieldOfView;
	}


	void Update()
	{
		if (Time.timeScale == 1)
		{
			if ((tD_LevelManager.YOUWIN == 0) &&(Input.touches.Length > 0))
			{
				for (int i=0; i < Input.touchCount; ++i) {
					if (zoomInTexture.HitTest (Input.GetTouch (i).position)) {
						if (Input.GetTouch (i).phase == TouchPhase.Ended) {	//Began/Stationary/Moved/Ended
							// Example with an original field of view of 60: states 0, 1 and 2 give
							// 60, 40 and 20, and state 3 has no case, so it keeps 20.
							if (cameraState < 3)
							{
								cameraState++;

								ZoomIn();
							}
						}
					}

					if (zoomOutTexture.HitTest (Input.GetTouch (i).position)) {
						if (Input.GetTouch (i).phase == TouchPhase.Ended) {
							if (cameraState > 0)
							{
								cameraState--;

								ZoomOut();
							}
						}
					}
				}

			}

			if (!zoomIn.activeSelf) Activate_Zoom();
		}
		else
		{
			Deactivate_Zoom();
		}
	}


	void LateUpdate()
	{
			if (!tD_LevelManager.GAMEPAUSED)
			{
				//keeps a distance from the player (latter part is a constant)
				transform.position = player.transform.position - distanceToPlayer;
			}
		
	}


	public void Deactivate_Zoom()
	{
		zoomIn.SetActive (false);
		zoomOut.SetActive (false);
	}


	public void Activate_Zoom()
	{
		zoomIn.SetActive (true);
		zoomOut.SetActive (true);
	}


	void ZoomIn()
	{
		if (cameraState == 1) Camera.main.fieldOfView = Cam_FOV_Original - 20;

		if (cameraState == 2) Camera.main.fieldOfView = Cam_FOV_Original - 40;
	}


	void ZoomOut()
	{
		if (cameraState == 0) Camera.main.fieldOfView = Cam_FOV_Original;
		
		if (cameraState == 1) Camera.main.fieldOfView = Camera.main.fieldOfView + 20;

	}
}
