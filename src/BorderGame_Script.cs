using UnityEngine;
using UnityEngine.SceneManagement;//We want to have access to the scene manager
using UnityEngine.UI;//For UI to update user coin text.

/// <summary>
/// Holds no members; the using directives bring in scene and UI types.
/// </summary>
public class BorderGame_Script : MonoBehaviour{

}//END OF BORDER GAME SCRIPT
