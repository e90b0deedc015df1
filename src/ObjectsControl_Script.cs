using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns scenery and jump areas on within set distances of this object and off beyond them.
/// </summary>
public class ObjectsControl_Script : MonoBehaviour
{
	public List<GameObject> distanceSmall;
	public List<GameObject> distanceMedium;
	public List<GameObject> distanceLarge;

	int ply_Sml_Dist;
	int ply_Med_Dist;

	public List<GameObject> jumpColls;

	int jumpHigh_Dist;
	
	void Start()
    {
		//A list filled with the gameObjects tagged as: Dist_Sml
		distanceSmall = new List<GameObject>();
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("Dist_Sml"))
		{
			distanceSmall.Add(g);
		}
		
		//A list filled with the gameObjects tagged as: Dist_Med
		distanceMedium = new List<GameObject>();
		foreach (GameObject h in GameObject.FindGameObjectsWithTag("Dist_Med"))
		{
			distanceMedium.Add(h);
		}

		
		
		// Distances in world units; objects beyond them are turned off.
		ply_Sml_Dist = 70;	//Controls the distance from the player.
		
		ply_Med_Dist = 100;	//Controls the distance from the player.
															//The higher the number the farther away the objects will no longer register.
		
		
		
		
		
		//A list filled with the gameObjects tagged as: JumpHighCollision
		jumpColls = new List<GameObject>();
		// Inactive objects aren't found by tag, so jump areas must be active at start to be
		// tracked.
		foreach (GameObject h in GameObject.FindGameObjectsWithTag("JumpHighCollision"))
		{
			jumpColls.Add(h);
		}
		
	
		// Jump areas use the small-object distance, 70.
		jumpHigh_Dist = ply_Sml_Dist;	//Controls the distance from the player.
	}
	

    void Update()
    {
		foreach(GameObject obj in distanceSmall) 
		{
			if (obj != null)
			{
				float dist = Vector3.Distance(transform.position, obj.transform.position);
				
				if (dist > ply_Sml_Dist)
				{
					obj.SetActive(false);
				}
				else
				{
					obj.SetActive(true);
				}
			}
		}

		foreach(GameObject obj in distanceMedium) 
		{
			if (obj != null)
			{
				float dist = Vector3.Distance(transform.position, obj.transform.position);
				
				if (dist > ply_Med_Dist)
				{
					obj.SetActive(false);
				}
				else
				{
					obj.SetActive(true);
				}
			}
		}
		
		
		
		//------------------------------------
		//Enables/Disables jump area at a distance from player
		foreach(GameObject obj in jumpColls) 
		{
			// No null check here, so a destroyed jump area in the list throws.
			float dist = Vector3.Distance(transform.position, obj.transform.position);
			
			if (dist > jumpHigh_Dist)
			{
				obj.SetActive(false);
			}
			else
			{
				obj.SetActive(true);
			}

		}
	}


}
