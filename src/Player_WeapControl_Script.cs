/*
 * Holds the player's weapon inventory: an ownership flag per weapon, current counts with their
 * caps, the list of weapon objects and the one currently held. Start clears ownership and
 * selection and fills every count to its cap. ChangeWeapons and ChangeWeapons_ForNewWeaps move the
 * 1-based scrollNumber over HoldingWeapons. Activate_Deactivate_Weaps then shows only the held
 * object, releases the melee hold area and refreshes the Ammo_Text label. Player_Anim_Script reads
 * holdWeaponType from here to choose animations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player_WeapControl_Script : MonoBehaviour {

    //GLOBAL VARIABLES//
    private PlayerJoystick_Script playerJoystick_Script;

    /// <summary>
    /// Replaced in Start by a scene search for "Ammo_Text". Its UI Text component is where
    /// ShowAmount writes the label.
    /// </summary>
    public GameObject ammo_Text;

    //Weapon Catalog.
    public bool has_TORCH;
    public bool has_SLINGSHOT;
    public bool has_HANDGUN;
    public bool has_MACHINEGUN;
    public bool has_SHOTGUN;
    public bool has_DBSHOTGUN;
    public bool has_SNIPER;
    public bool has_GRENADE;
    public bool has_DRAGONSWORD;
    public bool has_SWORD;
    public bool has_KATANA;
    public bool has_METALBAR;
    public bool has_MINE;
    public bool has_SHURIKEN;

    /// <summary>
    /// The weapon currently shown. Null means empty hands. Its GameObject name selects both the
    /// label in ShowAmount and the animation category in Player_Anim_Script.
    /// </summary>
    public GameObject holdWeaponType;

    //Weapon Amount
    public int WeaponAmount;

    //Weapon Amount Limit
    public int Max_SlingAmmo;
    public int Max_HandAmmo;
    public int Max_MachAmmo;
    public int Max_ShotAmmo;
    public int Max_DBShotAmmo;
    public int Max_SnipAmmo;
    public int Max_DragonSwordLife;
    public int Max_SwordLife;
    public int Max_KatanaLife;
    public int Max_MetalBarLife;
    public int Max_GrenadeAmount;
    public int Max_MineAmount;
    public int Max_ShurikenAmount;

    /// <summary>
    /// Current counts, which Start sets equal to their caps.
    /// </summary>
    public int SlingAmmo;
    public int HandAmmo;
    public int MachAmmo;
    public int ShotAmmo;
    public int DBShotAmmo;
    public int SnipAmmo;

    public int DragonSwordLife;
    public int SwordLife;
    public int KatanaLife;
    public int MetalBarLife;

    public int GrenadeAmount;
    public int MineAmount;
    public int ShurikenAmount;

    /// <summary>
    /// A 1-based slot index: slot n is HoldingWeapons[n - 1]. Zero means nothing has been selected
    /// yet.
    /// </summary>
    public int scrollNumber;

    /// <summary>
    /// Indexed with scrollNumber - 1 and walked by Activate_Deactivate_Weaps. It must hold at least
    /// WeaponAmount entries.
    /// </summary>
    public List<GameObject> HoldingWeapons;

    // Use this for initialization
    void Start () {

        playerJoystick_Script = GetComponent<PlayerJoystick_Script>();

        // ShowAmount runs here, before holdWeaponType is cleared below, so it reads whatever value
        // the field had on entry.
        ammo_Text = GameObject.Find("Ammo_Text");
        ShowAmount();

        has_TORCH = false;
        has_SLINGSHOT = false;
        has_HANDGUN = false;
        has_MACHINEGUN = false;
        has_SHOTGUN = false;
        has_DBSHOTGUN = false;
        has_SNIPER = false;
        has_GRENADE = false;
        has_DRAGONSWORD = false;
        has_SWORD = false;
        has_KATANA = false;
        has_METALBAR = false;
        has_MINE = false;
        has_SHURIKEN = false;

        holdWeaponType = null;

        WeaponAmount = 0;

        // Caps serve two purposes: the starting count, and the amount IncreaseAllAmmos adds per
        // owned weapon.
        Max_SlingAmmo = 10;
        Max_HandAmmo = 20;
        Max_MachAmmo = 100;
        Max_ShotAmmo = 20;
        Max_DBShotAmmo = 20;
        Max_SnipAmmo = 20;
        Max_DragonSwordLife = 20;
        Max_SwordLife = 50;
        Max_KatanaLife = 100;
        Max_MetalBarLife = 100;
        Max_GrenadeAmount = 6;
        Max_MineAmount = 20;
        Max_ShurikenAmount = 50;

        SlingAmmo = Max_SlingAmmo;
        HandAmmo = Max_HandAmmo;
        MachAmmo = Max_MachAmmo;
        ShotAmmo = Max_ShotAmmo;
        DBShotAmmo = Max_DBShotAmmo;
        SnipAmmo = Max_SnipAmmo;

        DragonSwordLife = Max_DragonSwordLife;
        SwordLife = Max_SwordLife;
        KatanaLife = Max_KatanaLife;
        MetalBarLife = Max_MetalBarLife;

        GrenadeAmount = Max_GrenadeAmount;
        MineAmount = Max_MineAmount;
        ShurikenAmount = Max_ShurikenAmount;

        scrollNumber = 0;

        HoldingWeapons = new List<GameObject>();

    }

    /// <summary>
    /// Picks a label by the held object's name. For example, a Handgun with HandAmmo 20 shows
    /// "Bamboo 20". Only seven names have a case. Other held weapons leave the current text
    /// unchanged.
    /// </summary>
    public void ShowAmount() {

        if (holdWeaponType != null) {
            switch (holdWeaponType.gameObject.name) {

                case "Handgun":
                    ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Bamboo " + HandAmmo;
                    break;

                case "DragonSword":
                    ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Dragon " + DragonSwordLife;
                    break;

                case "Sword":
                    ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Heavy " + SwordLife;
                    break;

                case "Katana":
                    ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Katana " + KatanaLife;
                    break;

                case "Grenade":
                    ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Bomb " + GrenadeAmount;
                    break;

                case "Mines":
                    ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Spikes " + MineAmount;
                    break;

                case "Shuriken":
                    ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Star " + ShurikenAmount;
                    break;

            }
        } else {

            ammo_Text.GetComponent<UnityEngine.UI.Text>().text = "Empty";

        }
    }

    /// <summary>
    /// Waits half of the last frame's duration, roughly 0.008 s at 60 fps, before clearing the fire
    /// state.
    /// </summary>
    IEnumerator StartSlingerWait() {

        yield return new WaitForSeconds(0.5f * Time.deltaTime);

        playerJoystick_Script.firing = 0; //Resetting fire state.

    }

    /// <summary>
    /// Clears firing after a fixed half second, then refreshes the label so a spent count appears.
    /// </summary>
    IEnumerator StartGrenadeWait() {

        yield return new WaitForSeconds(0.5f);

        playerJoystick_Script.firing = 0; //Resetting fire state.

        ShowAmount(); //Update the amount.

    }

    /// <summary>
    /// Jumps straight to the last slot when WeaponAmount has grown past scrollNumber. For example,
    /// scrollNumber 2 with WeaponAmount 3 selects HoldingWeapons[2]. Otherwise only firing is
    /// cleared.
    /// </summary>
    public void ChangeWeapons_ForNewWeaps() {

        // Player_Anim_Script reads firing, so clearing it first makes the new weapon start in walk
        // or idle.
        playerJoystick_Script.firing = 0;

        if (scrollNumber < WeaponAmount) {

            scrollNumber = WeaponAmount;

            holdWeaponType = HoldingWeapons[scrollNumber - 1];

            //Turn off/on weapons.
            Activate_Deactivate_Weaps();

            ShowAmount();

        }

    }

    /// <summary>
    /// Cycles forward and wraps. With WeaponAmount 3, scrollNumber goes 1, 2, 3, 1. HoldingWeapons
    /// needs at least one entry, because WeaponAmount 0 with scrollNumber 0 takes the wrap branch
    /// and reads HoldingWeapons[0].
    /// </summary>
    public void ChangeWeapons() {

        playerJoystick_Script.firing = 0;

        if (scrollNumber < WeaponAmount) {

            scrollNumber++;

            holdWeaponType = HoldingWeapons[scrollNumber - 1];

            //Turn off/on weapons.
            Activate_Deactivate_Weaps();

        } else if (scrollNumber == WeaponAmount) {

            scrollNumber = 1;

            holdWeaponType = HoldingWeapons[scrollNumber - 1];

            //Turn off/on weapons.
            Activate_Deactivate_Weaps();
            
        } else {

            // Reached only when scrollNumber is greater than WeaponAmount. It refreshes the label
            // without changing the selection.
            ShowAmount();

        }

    }

    /// <summary>
    /// Leaves only the held object active. ResetHoldArea and ShowAmount then run in that order.
    /// </summary>
    public void Activate_Deactivate_Weaps() {

        foreach (GameObject weap in HoldingWeapons) {

            if (weap != holdWeaponType) {

                weap.SetActive(false);

            } else {

                weap.SetActive(true);

            }

        }

        ResetHoldArea();

        ShowAmount();

    }

    public void ResetHoldArea() {

        // Needs a HoldAreaPosition_Script on the same GameObject.
        GetComponent<HoldAreaPosition_Script>().ReleaseMelee();

    }

    void OnTriggerEnter(Collider other) {

    }

    /// <summary>
    /// Adds one full cap to each owned weapon without clamping, so counts can exceed their caps.
    /// For example, HandAmmo 5 with cap 20 becomes 25. The has_ flags are all false after Start.
    /// </summary>
    public void IncreaseAllAmmos() {

        if (has_SLINGSHOT) {

            SlingAmmo += Max_SlingAmmo;

        }

        if (has_HANDGUN) {

            HandAmmo += Max_HandAmmo;

        }

        if (has_MACHINEGUN) {

            MachAmmo += Max_MachAmmo;

        }

        if (has_SHOTGUN) {

            ShotAmmo += Max_ShotAmmo;

        }

        if (has_DBSHOTGUN) {

            DBShotAmmo += Max_DBShotAmmo;

        }

        if (has_SNIPER) {

            SnipAmmo += Max_SnipAmmo;

        }

        if (has_DRAGONSWORD) {

            DragonSwordLife += Max_DragonSwordLife;

        }

        if (has_SWORD) {

            SwordLife += Max_SwordLife;

        }

        if (has_KATANA) {

            KatanaLife += Max_KatanaLife;

        }

        if (has_METALBAR) {

            MetalBarLife += Max_MetalBarLife;

        }

        if (has_GRENADE) {

            GrenadeAmount += Max_GrenadeAmount;

        }

        if (has_MINE) {

            MineAmount += Max_MineAmount;

        }

        if (has_SHURIKEN) {

            ShurikenAmount += Max_ShurikenAmount;

        }

        ShowAmount();

    }

}
