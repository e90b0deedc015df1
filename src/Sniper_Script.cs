/*
 * Drives a sniper weapon with a laser dot. While this object is the player's held weapon, Update
 * casts a ray up to 5000 units forward each frame and places the dot on the hit surface. Fire
 * shoots from the dot's current pose, so it uses the last hit found by Update. Each shot spends a
 * round and leaves a short-lived decal. The firing code is reset to 0 two seconds after a shot, or
 * at once when out of ammo.
 */
using UnityEngine;
using System.Collections;

public class Sniper_Script : MonoBehaviour {

    GameObject audioManager;
    Audio_Script audio_Script;

    GameObject info_Text;

    TD_Info tD_Info;
     
    public bool isHoldingThis;
    GameObject player;
    Player_WeapControl_Script player_WeapControl_Script;
    PlayerJoystick_Script playerJoystick_Script;
    GameObject muzzle;
    Transform lazerPoint_Snip;


    // Use this for initialization
    void Start () {

        info_Text = GameObject.Find("Info_Text");
        tD_Info = info_Text.GetComponent<TD_Info>();
        audioManager = GameObject.Find("AudioManager");

        audio_Script = audioManager.GetComponent<Audio_Script>();

        player = GameObject.FindWithTag("Player");
        player_WeapControl_Script = player.GetComponent<Player_WeapControl_Script>();
        playerJoystick_Script = player.GetComponent<PlayerJoystick_Script>();

     

        muzzle = transform.FindChild("Muzzle").transform.gameObject;

        lazerPoint_Snip = transform.FindChild("LazerPoint_Snip");
        // The dot stays hidden until the first ray hit.
        lazerPoint_Snip.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit;

        if (player_WeapControl_Script.holdWeaponType == gameObject)
        {
            if (Physics.Raycast(ray, out hit, 5000))
            {
               
                 // This rotation turns forward to point into the surface; on a floor with normal
                 // (0, 1, 0), the dot's forward points straight down.
                 Quaternion terrainRotation = Quaternion.FromToRotation(Vector3.forward, -hit.normal);

               
                // Once shown, the dot is not hidden again here, so after a miss it stays at the
                // last hit point.
                if (!lazerPoint_Snip.gameObject.activeSelf)
                {
                    lazerPoint_Snip.gameObject.SetActive(true);

                }
                lazerPoint_Snip.transform.position = hit.point;
                lazerPoint_Snip.transform.rotation = terrainRotation;







            }

        }







    }

    public void Fire()
    {
        if(player_WeapControl_Script.SnipAmmo >0)
    {


            muzzle.SetActive(true);
            StartCoroutine(MuzzleFlash());

            (transform.FindChild("HaloLight").GetComponent("Halo") as Behaviour).enabled = true;
            // The decal is a copy of the scene object named BulletDecal, placed at the dot and
            // removed after 0.3 seconds.
            GameObject bulletDecalRend = GameObject.Find("BulletDecal");

            GameObject clone = Instantiate(bulletDecalRend, lazerPoint_Snip.transform.position, lazerPoint_Snip.transform.rotation) as GameObject;
            clone.name = "BD";
            Destroy(clone, 0.3f);

            player_WeapControl_Script.SnipAmmo--;
            audio_Script.Play_SniperSound();


            // The firing code keeps its current value for two seconds, which acts as a cooldown
            // between shots.
            StartCoroutine(StartSniperWait());

        }
    else if(player_WeapControl_Script.SnipAmmo <=0)
    {
            audio_Script.Play_OutofAmmoSound();

            playerJoystick_Script.firing = 0;


            tD_Info.Show_OutOfAmmo();
    }

     }



    IEnumerator MuzzleFlash()
    {
        yield return new WaitForSeconds(0.2f);

        MuzzleDisable();
    }
    void   MuzzleDisable()
    {
        // The halo is turned off only if the muzzle is still active.
        if (muzzle.activeSelf)
        {
            muzzle.SetActive(false);
            (transform.FindChild("HaloLight").GetComponent("Halo") as Behaviour).enabled = false;
        }

    }

    IEnumerator StartSniperWait()
    {
        yield return new WaitForSeconds(2f);

        playerJoystick_Script.firing = 0;


    }





}
