using UnityEngine;

/// <summary>
/// Start is empty, so this component does nothing at runtime.
/// </summary>
public class TransitionButtonAlpha : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	
}//END OF TRANSITION BUTTON SCRIPT
