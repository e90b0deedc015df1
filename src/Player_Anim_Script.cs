/*
 * Picks the player's Animator state each frame from two sibling components.
 * Player_WeapControl_Script supplies the held weapon object, and PlayerJoystick_Script supplies
 * the isMoving, isRotating and firing values. The weapon's name is reduced to a category string
 * ("shoot", "melee", "drop", "throw", or the literal "null"). That category and the joystick flags
 * then choose one of six setter methods. Each setter sets its own Animator bool true and the other
 * five false, so at most one of these flags is on after a call. All three components must sit on
 * the same GameObject, because Start fetches them with GetComponent.
 */
using UnityEngine;

public class Player_Anim_Script : MonoBehaviour {

    /// <summary>
    /// Source of isMoving, isRotating and firing, which are read every frame by
    /// Check_Joystick_State and WhichAnimation.
    /// </summary>
    private PlayerJoystick_Script playerJoystick_Script;
    /// <summary>
    /// Only holdWeaponType is read from this component.
    /// </summary>
    private Player_WeapControl_Script player_WeapControl_Script;

    //Animators Script.
    public Animator playerAnimator;

    // Use this for initialization
    void Start () {

        playerJoystick_Script = GetComponent<PlayerJoystick_Script>();
        player_WeapControl_Script = GetComponent<Player_WeapControl_Script>();
        // Replaces any Animator assigned in the Inspector with the one on this GameObject.
        playerAnimator = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update () {

        // Runs every frame, so the six Animator bools are rewritten from the current input
        // whenever a setter is reached.
        Check_Weapon_State();

    }

    void Check_Weapon_State() {

        // Null means empty-handed, which leads to the no-weapon walk and idle animations.
        GameObject holdWeapon = player_WeapControl_Script.holdWeaponType;

        if (holdWeapon != null) {

            // The weapon's category is looked up by GameObject name, so the object must be named
            // exactly as one of the case labels below.
            Has_Weapon(holdWeapon.name);

        } else if (holdWeapon == null) {

            Has_NoWeapon();

        }

    }

    void Has_Weapon(string weap) {

        string weaponName = null;

        // Thirteen names map onto four categories. For example, "Katana" gives "melee" and
        // "Shuriken" gives "throw".
        switch (weap) {

            case "Slinger":
                weaponName = "shoot";
                break;

            case "Handgun":
                weaponName = "shoot";
                break;

            case "Machinegun":
                weaponName = "shoot";
                break;

            case "Shotgun":
                weaponName = "shoot";
                break;

            case "ShotgunDoubleBarrel":
                weaponName = "shoot";
                break;

            case "Sniper":
                weaponName = "shoot";
                break;

            case "Sword":
                weaponName = "melee";
                break;

            case "DragonSword":
                weaponName = "melee";
                break;

            case "Katana":
                weaponName = "melee";
                break;

            case "MetalBar":
                weaponName = "melee";
                break;

            case "Mines":
                weaponName = "drop";
                break;

            case "Grenade":
                weaponName = "throw";
                break;

            case "Shuriken":
                weaponName = "throw";
                break;

            default:
                // The string "null", not a null reference. Check_Joystick_State treats it the same
                // as holding nothing.
                weaponName = "null";
                break;

        }

        Check_Joystick_State(weaponName);

    }

    void Has_NoWeapon() {

        // Reuses the same "null" string, so holding no weapon and holding an unlisted weapon
        // behave the same.
        Check_Joystick_State("null");

    }

    /// <summary>
    /// Turns the two joystick flags into a state suffix: "_m_r" when moving and rotating, "_r" when
    /// rotating only, "_m" when moving only, "_i" when neither. Without a weapon, rotation is
    /// ignored: any movement walks and anything else idles.
    /// </summary>
    void Check_Joystick_State(string w_type) {

        if (playerJoystick_Script.isMoving && playerJoystick_Script.isRotating) {

            if (w_type != "null") {

                WhichAnimation("_m_r", w_type);

            } else if (w_type == "null") {

                Walk_WithoutWeapon();

            }

        } else if (!playerJoystick_Script.isMoving && playerJoystick_Script.isRotating) {

            if (w_type != "null") {

                WhichAnimation("_r", w_type);

            } else if (w_type == "null") {

                Idle_WithoutWeapon();

            }

        } else if (playerJoystick_Script.isMoving && !playerJoystick_Script.isRotating) {

            if (w_type != "null") {

                WhichAnimation("_m", w_type);

            } else if (w_type == "null") {

                Walk_WithoutWeapon();

            }

        } else if (!playerJoystick_Script.isMoving && !playerJoystick_Script.isRotating) {

            if (w_type != "null") {

                WhichAnimation("_i", w_type);

            } else if (w_type == "null") {

                Idle_WithoutWeapon();

            }

        }

    }

    /// <summary>
    /// With firing 0, every category walks on "_m_r" or "_m" and idles on "_r" or "_i". With firing
    /// 1, only melee and throw change, striking or throwing when rotating. For example, a Katana
    /// with isMoving false, isRotating true and firing 1 gives "melee" and "_r", which calls
    /// MeleeStrike. Any other firing value calls no setter, so the Animator keeps the previous
    /// frame's bools.
    /// </summary>
    void WhichAnimation(string joystate, string weapName) {

        int num_fire = playerJoystick_Script.firing;

        if (num_fire == 0) {

            if (weapName == "shoot") {

                if (joystate == "_m_r") {

                    Walk_WithWeapon();

                } else if (joystate == "_r") {

                    Idle_WithWeapon();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            } else if (weapName == "melee") {

                if (joystate == "_m_r") {

                    Walk_WithWeapon();

                } else if (joystate == "_r") {

                    Idle_WithWeapon();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            } else if (weapName == "drop") {

                if (joystate == "_m_r") {

                    Walk_WithWeapon();

                } else if (joystate == "_r") {

                    Idle_WithWeapon();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            } else if (weapName == "throw") {

                if (joystate == "_m_r") {

                    Walk_WithWeapon();

                } else if (joystate == "_r") {

                    Idle_WithWeapon();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            }

        } else if(num_fire == 1) {

            // Shooting weapons keep walk and idle while firing, so the shot itself does not change
            // the body animation.
            if (weapName == "shoot") {

                if (joystate == "_m_r") {

                    Walk_WithWeapon();

                } else if (joystate == "_r") {

                    Idle_WithWeapon();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            } else if (weapName == "melee") {

                // Melee strikes only while rotating. Moving without rotation keeps the walk
                // animation.
                if (joystate == "_m_r") {

                    MeleeStrike();

                } else if (joystate == "_r") {

                    MeleeStrike();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            } else if (weapName == "drop") {

                // Dropped items such as mines use the same walk and idle mapping whether or not
                // firing is 1.
                if (joystate == "_m_r") {

                    Walk_WithWeapon();

                } else if (joystate == "_r") {

                    Idle_WithWeapon();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            } else if (weapName == "throw") {

                if (joystate == "_m_r") {

                    // Throwing, like melee, needs rotation. Moving alone still walks.
                    Ballistic_Throw();

                } else if (joystate == "_r") {

                    Ballistic_Throw();

                } else if (joystate == "_m") {

                    Walk_WithWeapon();

                } else if (joystate == "_i") {

                    Idle_WithWeapon();

                }

            }

        }

    }

    //SETTING ANIMATIONS//
    //!WITHOUT WEAPON!//
    public void Idle_WithoutWeapon() {

        // Each of the six setters below writes all six bools, so switching states never leaves an
        // earlier flag on.
        playerAnimator.SetBool("isIdleOnly", true);
        playerAnimator.SetBool("isHoldingGunIdle", false);
        playerAnimator.SetBool("isHoldingGunWalking", false);
        playerAnimator.SetBool("isWalkingOnly", false);
        playerAnimator.SetBool("isMeleeHitting", false);
        playerAnimator.SetBool("isThrowing", false);

    }

    public void Walk_WithoutWeapon() {

        playerAnimator.SetBool("isWalkingOnly", true);
        playerAnimator.SetBool("isHoldingGunIdle", false);
        playerAnimator.SetBool("isHoldingGunWalking", false);
        playerAnimator.SetBool("isIdleOnly", false);
        playerAnimator.SetBool("isMeleeHitting", false);
        playerAnimator.SetBool("isThrowing", false);

    }

    //!WITH WEAPON!//
    public void Idle_WithWeapon() {

        // Used for every held category, not only guns, whenever the player is still and not
        // striking or throwing.
        playerAnimator.SetBool("isHoldingGunIdle", true);
        playerAnimator.SetBool("isIdleOnly", false);
        playerAnimator.SetBool("isHoldingGunWalking", false);
        playerAnimator.SetBool("isWalkingOnly", false);
        playerAnimator.SetBool("isMeleeHitting", false);
        playerAnimator.SetBool("isThrowing", false);

    }

    public void Walk_WithWeapon() {

        playerAnimator.SetBool("isHoldingGunWalking", true);
        playerAnimator.SetBool("isHoldingGunIdle", false);
        playerAnimator.SetBool("isIdleOnly", false);
        playerAnimator.SetBool("isWalkingOnly", false);
        playerAnimator.SetBool("isMeleeHitting", false);
        playerAnimator.SetBool("isThrowing", false);

    }

    public void MeleeStrike() {

        // Stays set for as long as firing is 1 and the rotation flag is on, because Update calls
        // this again every frame.
        playerAnimator.SetBool("isMeleeHitting", true);
        playerAnimator.SetBool("isHoldingGunIdle", false);
        playerAnimator.SetBool("isHoldingGunWalking", false);
        playerAnimator.SetBool("isIdleOnly", false);
        playerAnimator.SetBool("isWalkingOnly", false);
        playerAnimator.SetBool("isThrowing", false);

    }

    public void Ballistic_Throw() {

        playerAnimator.SetBool("isThrowing", true);
        playerAnimator.SetBool("isHoldingGunIdle", false);
        playerAnimator.SetBool("isHoldingGunWalking", false);
        playerAnimator.SetBool("isIdleOnly", false);
        playerAnimator.SetBool("isWalkingOnly", false);
        playerAnimator.SetBool("isMeleeHitting", false);

    }

}
