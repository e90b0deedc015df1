/*
 * Drops mines from the held mine at the DropArea position. On a frame where the joystick's firing
 * state is 1 and the player has a mine, Update clones this object as a trigger, spends one
 * MineAmount and destroys the clone after 10 seconds. Firing is then held at 4 until the joystick
 * stops rotating, so the next frame does not drop another.
 */
using UnityEngine;

public class Mines_Script : MonoBehaviour {
	GameObject info_Text;
	TD_Info tD_Info;
	public bool used;
	public int switchedOn;
	public bool isHoldingThis;
	GameObject player;
	PlayerJoystick_Script playerJoystick_Script;
	Player_WeapControl_Script player_WeapControl_Script;
	public ObjectsControl_Script objectsControl_Script;
	GameObject dropArea;
	Vector3 thisSize;

	void Start () {
		info_Text = GameObject.Find("Info_Text");
		tD_Info = info_Text.GetComponent<TD_Info>();
		used = false;
		player = GameObject.FindWithTag("Player");
		playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();
		player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
		objectsControl_Script = player.GetComponent<ObjectsControl_Script>();
		dropArea = GameObject.Find("DropArea");
		thisSize = transform.localScale;
	}

	void Update () {
		if(switchedOn == 0){
			if(playerJoystick_Script.firing == 1){
				// Without has_MINE nothing drops and firing stays 1.
				if(player_WeapControl_Script.has_MINE){
					if(player_WeapControl_Script.MineAmount > 0){
						GameObject originalMine = gameObject;
						GameObject clonedMine = Instantiate(originalMine, dropArea.transform.position, dropArea.transform.rotation) as GameObject;
						clonedMine.transform.localScale = thisSize;
						// A clone starts with switchedOn 1, so it skips the drop branch and on its
						// first Update takes Tower_Type.Once_Explo.
						clonedMine.GetComponent<Mines_Script>().switchedOn = 1;
						clonedMine.name = "ClonedMine";
						clonedMine.GetComponent<Collider>().enabled = true;
						clonedMine.GetComponent<Collider>().isTrigger = true;
						Destroy(clonedMine, 10);
						player_WeapControl_Script.MineAmount--;
						playerJoystick_Script.firing = 4;
					}
					else{
						playerJoystick_Script.firing = 0;
						tD_Info.Show_OutOfAmmo();
					}
				}
				player_WeapControl_Script.ShowAmount();
			}
			else if(playerJoystick_Script.firing == 4 && !playerJoystick_Script.isRotating){
				playerJoystick_Script.firing = 0;
			}
		}

		if(switchedOn == 1){
			switchedOn = Tower_Type.Once_Explo;
		}
	}

}
