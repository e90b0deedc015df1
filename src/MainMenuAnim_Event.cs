using UnityEngine;

/// <summary>
/// The handler body is empty, so the animation event has no effect.
/// </summary>
public class MainMenuAnim_Event : MonoBehaviour
{
    //Method called when the player lifts off the button to play the game
    public void MainMenuButtonsUpSound()
    {
    }//END OF LIFT BUTTOM UP METHOD
}//END OF MAIN MENU ANIM EVENT CLASS
