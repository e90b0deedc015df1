using UnityEngine;

/// <summary>
/// Needs a ParticleSystem on this object and a trigger collider. Only objects tagged Player switch
/// it.
/// </summary>
public class Particles_OnOff : MonoBehaviour{

    private ParticleSystem part;
    private ParticleSystem.EmissionModule ps_Emit;
     
    
    //Method to execute script when the game starts
	void Start ()
    { 
         part = GetComponent<ParticleSystem>();
         // EmissionModule is a struct, but its setters write through to the particle system, so
         // the cached copy still controls it.
         ps_Emit = part.emission;
	}//END OF START MENTHOD*********************



    //Method to turn the particles on
    void EnableEmission()
    {
        part = GetComponent<ParticleSystem>();
        ps_Emit.enabled = true;
        // Emission is enabled before Play, so particles start on the first frame.
        part.Play();
    }//END OF ENABLE EMISSION MENTHOD*********************


    //Method to turn the particles off
    void DisableEmission()
    {
        part = GetComponent<ParticleSystem>();
        ps_Emit.enabled = false;
        // Stop ends emission; particles already emitted live out their lifetime.
        part.Stop();
    }//END OF DISABLE EMISSION MENTHOD*********************




    //When the child hits the trigger collider.
    void OnTriggerEnter(Collider other)
    { 
	 // Entering turns particles on and leaving turns them off, so they run only while the player
	 // is inside.
	 if(other.tag == "Player"){
         EnableEmission();
	}
		                 
    }//END OF TRIGGER COLLIDER METHOD*********************
    
   
   //When the child exits the trigger collider.
    void OnTriggerExit(Collider other)
    { 
	 if(other.tag == "Player"){
         DisableEmission();
	}
		                  
    }//END OF TRIGGER COLLIDER METHOD*********************


}//END OF PARTICLES ON OFF SCRIPT CLASS
