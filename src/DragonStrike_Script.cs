using UnityEngine;

/// <summary>
/// Melee strike projectile that flies at 20 units per second and is removed on hitting a
/// JumpHighCollision-tagged or "Border" collider.
/// </summary>
public class DragonStrike_Script : MonoBehaviour {
	ParticleSystem f_Part;
	ParticleSystem.EmissionModule ps_Emit;
	
	void Start(){
		f_Part = transform.FindChild("FirePart").gameObject.transform.GetComponent<ParticleSystem>();
		ps_Emit = f_Part.emission;
	}
	
	public void EnableEmission(){
		// Fetches the particle system and its emission again because this can be called before
		// Start has run on a fresh clone.
		f_Part = transform.FindChild("FirePart").gameObject.transform.GetComponent<ParticleSystem>();
		ps_Emit = f_Part.emission;
		ps_Emit.enabled = true;
		f_Part.Play();
	}
	
	void MoveForward(){
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 20);
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "JumpHighCollision"){
			Destroy(gameObject);
		}
		if(other.name == "Border"){
			Destroy(gameObject);
		}
	}
}
