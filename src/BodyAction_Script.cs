/*
 * Animates a jointed figure's swing and walk by turning its child pivots about their local x axis.
 * Start finds each pivot by its hierarchy path and stores its starting local rotation; every later
 * limit and reset is measured against those stored values. Each motion is a pair of phase methods
 * repeated with InvokeRepeating every 0.01 s. The back phase turns one way until the rotation's x
 * component passes a limit, then cancels itself and starts the front phase. For the body and
 * shoulders the front phase ends by snapping to the start pose, while leg phases hand over to each
 * other until cancelled; bodyState and legState gate when a new motion may begin.
 */
using UnityEngine;

public class BodyAction_Script : MonoBehaviour
{	
	//Enums
	public BodyState bodyState;
	/// <summary>
	/// Changes between idle and walk only in Walk and DontWalk; Reset_All does not touch it.
	/// </summary>
	public LegState legState;

	//Game Objects
	GameObject mainPivot;
	/// <summary>
	/// Only FallBack and StandUp move mainPivot, and Reset_All leaves it as it is.
	/// </summary>
	GameObject neck;
	GameObject leftShoulder; 
	GameObject rightShoulder;
	GameObject body;
	GameObject hip;
	GameObject leftLeg;
	GameObject rightLeg;

	//Original Rotations
	Quaternion mainPivot_Pivot_Start_Rotation;
	/// <summary>
	/// Captured once in Start: the phase methods compare against their x components and the Reset
	/// methods snap back to them, so they stay the rest pose for the object's whole life.
	/// </summary>
	Quaternion neck_Pivot_Start_Rotation;
	Quaternion leftShoulder_Pivot_Start_Rotation;
	Quaternion rightShoulder_Pivot_Start_Rotation;
	Quaternion body_Pivot_Start_Rotation;
	Quaternion hip_Pivot_Start_Rotation;
	Quaternion leftLeg_Pivot_Start_Rotation;
	Quaternion rightLeg_Pivot_Start_Rotation;


	// Use this for initialization
	void Start () 
	{
		bodyState = BodyState.idle;
		legState = LegState.idle;

		// FindChild follows the MainPivot/Hips/Body nesting; if a path is missing, reading
		// .gameObject throws here and the remaining pivots stay unset.
		mainPivot = gameObject.transform.FindChild ("MainPivot").gameObject;
		neck = gameObject.transform.FindChild ("MainPivot/Hips/Body/Neck").gameObject;
		leftShoulder = gameObject.transform.FindChild ("MainPivot/Hips/Body/LeftShoulder").gameObject;
		rightShoulder = gameObject.transform.FindChild ("MainPivot/Hips/Body/RightShoulder").gameObject;
		body = gameObject.transform.FindChild ("MainPivot/Hips/Body").gameObject;
		hip = gameObject.transform.FindChild ("MainPivot/Hips").gameObject;
		leftLeg = gameObject.transform.FindChild ("MainPivot/Hips/LeftLeg").gameObject;
		rightLeg = gameObject.transform.FindChild ("MainPivot/Hips/RightLeg").gameObject;

		//Reset Rotations
		mainPivot_Pivot_Start_Rotation = mainPivot.gameObject.transform.localRotation;
		neck_Pivot_Start_Rotation = neck.gameObject.transform.localRotation;
		leftShoulder_Pivot_Start_Rotation = leftShoulder.gameObject.transform.localRotation;
		rightShoulder_Pivot_Start_Rotation = rightShoulder.gameObject.transform.localRotation;
		body_Pivot_Start_Rotation = body.gameObject.transform.localRotation;
		hip_Pivot_Start_Rotation = hip.gameObject.transform.localRotation;
		leftLeg_Pivot_Start_Rotation = leftLeg.gameObject.transform.localRotation;
		rightLeg_Pivot_Start_Rotation = rightLeg.gameObject.transform.localRotation;
	
	}

   #region Body Actions
	/// <summary>
	/// Starts only from idle; the body and both shoulders begin their back phase together, after
	/// which each pivot moves through back and front on its own.
	/// </summary>
	public void TopDownStrike()
	{
		if (bodyState == BodyState.idle) 
		{
			bodyState = BodyState.attack;
			InvokeRepeating ("Body_Back", 0, .01f);
			InvokeRepeating ("LeftShoulder_Back", 0, .01f);
			InvokeRepeating ("RightShoulder_Back", 0, .01f);

		}

	}

	public void SwordClash()
	{
		// Unlike TopDownStrike there is no idle check: called mid-swing, the swing starts again from
		// its back phase, so a forward phase still running is cancelled first.
		CancelInvoke ("Body_Front");
		CancelInvoke ("LeftShoulder_Front");
		CancelInvoke ("RightShoulder_Front");
		// The state is forced to attack even mid-swing, so the idle gate in TopDownStrike stays
		// closed until the restarted swing ends.
		bodyState = BodyState.attack;
		InvokeRepeating ("Body_Back", 0, .01f);
		InvokeRepeating ("LeftShoulder_Back", 0, .01f);
		InvokeRepeating ("RightShoulder_Back", 0, .01f);


	}
		

	public void SideStrike()
	{

	}
    #endregion

  	#region LegActions
	/// <summary>
	/// Starts the legs in opposite phases, left forward and right back, so they alternate until
	/// DontWalk or Reset_All cancels them.
	/// </summary>
	public void Walk()
	{
		if (legState == LegState.idle) 
		{
			legState = LegState.walk;
			InvokeRepeating ("LeftLegs_Front", 0, .01f);
			InvokeRepeating ("RightLegs_Back", 0, .01f);
		}
	}

	/// <summary>
	/// Acts only while walking; each leg reset cancels both of that leg's phases before snapping it
	/// to its start rotation.
	/// </summary>
	public void DontWalk()
	{
		if (legState == LegState.walk) 
		{
			legState = LegState.idle;
			Reset_LeftLeg ();
			Reset_RightLeg ();
		}
    	}
	#endregion

	#region BodyPivots
	/// <summary>
	/// X is the quaternion's x component, not an angle: from an identity start turned only about x
	/// it equals sin(angle/2), so the -0.3 limit is reached near -35 degrees. Each call turns 90 *
	/// Time.deltaTime degrees, 1.8 at a 0.02 s frame.
	/// </summary>
	public void Body_Back()
	{
		//Score:
		float X = body.gameObject.transform.localRotation.x;
		float Back = -0.3f;
		float speed = 90;

		//Do:
		if (X > body_Pivot_Start_Rotation.x + Back) 
		{
			//GOING BACK
			body.transform.Rotate (-Vector3.right * speed * Time.deltaTime);	

		} 
		else if (X < body_Pivot_Start_Rotation.x + Back) 
		{
			// Cancelling before starting Body_Front keeps only one body phase running at a time.
			CancelInvoke ("Body_Back");
			InvokeRepeating ("Body_Front", 0, .01f);
		}
	}

	/// <summary>
	/// Mirrors Body_Back up to +0.3, about 35 degrees from an identity start, and ends the swing
	/// through Reset_Body, which also returns bodyState to idle.
	/// </summary>
	public void Body_Front()
	{
		//Score:
		float X = body.gameObject.transform.localRotation.x;
		float Front = 0.3f;
		float speed = 90;

		//Do:
		if (X < body_Pivot_Start_Rotation.x + Front) 
		{
			//Going_Front

			body.transform.Rotate (Vector3.right * speed * Time.deltaTime);	
		} 
		else if (X > body_Pivot_Start_Rotation.x + Front) 
		{
			CancelInvoke ("Body_Front");
			Reset_Body ();

		}
	}

	#endregion

	#region ShoulderPivots
	/// <summary>
	/// Same pattern as Body_Back with a -0.25 limit, near -29 degrees from an identity start; both
	/// shoulders use equal numbers, so they stay in step.
	/// </summary>
	void LeftShoulder_Back()
	{
		//Score:
		float X = leftShoulder.gameObject.transform.localRotation.x;
		float Back = -0.25f;
		float speed = 90;

		//Do:
		if (X > leftShoulder_Pivot_Start_Rotation.x + Back) 
		{
			//GOING BACK
			leftShoulder.transform.Rotate (-Vector3.right * speed * Time.deltaTime);	
		} 
		else if (X < leftShoulder_Pivot_Start_Rotation.x + Back) 
		{
			CancelInvoke ("LeftShoulder_Back");
			InvokeRepeating ("LeftShoulder_Front", 0, .01f);
		}
	}

	/// <summary>
	/// The 0.2 limit is about 23 degrees from an identity start; the end snaps the shoulder back
	/// but leaves bodyState for Body_Front to release.
	/// </summary>
	void LeftShoulder_Front()
	{
		//Score:
		float X = leftShoulder.gameObject.transform.localRotation.x;
		float Front = 0.2f;
		float speed = 90;

		//Do:
		if (X < leftShoulder_Pivot_Start_Rotation.x + Front) 
		{
			//Going_Front

			leftShoulder.transform.Rotate (Vector3.right * speed * Time.deltaTime);	
		} 
		else if (X > leftShoulder_Pivot_Start_Rotation.x + Front) 
		{
			CancelInvoke ("LeftShoulder_Front");
			Reset_LeftShoulder ();
		}

	}

	void RightShoulder_Back()
	{
		//Score:
		float X = rightShoulder.gameObject.transform.localRotation.x;
		float Back = -0.25f;
		float speed = 90;

		//Do:
		if (X > rightShoulder_Pivot_Start_Rotation.x + Back) 
		{
			//GOING BACK
			rightShoulder.transform.Rotate (-Vector3.right * speed * Time.deltaTime);	

		} 
		else if (X < rightShoulder_Pivot_Start_Rotation.x + Back) 
		{
			CancelInvoke ("RightShoulder_Back");
			InvokeRepeating ("RightShoulder_Front", 0, .01f);
		}
	}

	void RightShoulder_Front()
	{
		//Score:
		float X = rightShoulder.gameObject.transform.localRotation.x;
		float Front = 0.2f;
		float speed = 90;

		//Do:
		if (X < rightShoulder_Pivot_Start_Rotation.x + Front) 
		{
			//Going_Front

			rightShoulder.transform.Rotate (Vector3.right * speed * Time.deltaTime);	
		} 
		else if (X > rightShoulder_Pivot_Start_Rotation.x + Front) 
		{
			CancelInvoke ("RightShoulder_Front");
			Reset_RightShoulder ();

		}
	}
    #endregion

	#region LegPivots
	/// <summary>
	/// Legs turn at a slower 50 degrees per second within limits of ±0.2; unlike the shoulders,
	/// each limit hands over to the opposite phase, so the swing never ends by itself.
	/// </summary>
	void LeftLegs_Front()
	{
		//Score:
		float X = leftLeg.gameObject.transform.localRotation.x;
		float Front = 0.2f;
		float speed = 50;

		//Do:
		if (X < leftLeg_Pivot_Start_Rotation.x + Front) 
		{
			//Going_Front

			leftLeg.transform.Rotate (Vector3.right * speed * Time.deltaTime);	
		} 
		else if (X > leftLeg_Pivot_Start_Rotation.x + Front) 
		{
			// CancelInvoke stops only invokes named LeftLegs_Front, so starting the back phase
			// first does not cancel it.
			InvokeRepeating ("LeftLegs_Back", 0, .01f);
			CancelInvoke ("LeftLegs_Front");

		}
	}

	void LeftLegs_Back()
	{
		//Score:
		float X = leftLeg.gameObject.transform.localRotation.x;
		float Back = -0.2f;
		float speed = 50;

		//Do:
		if (X > leftLeg_Pivot_Start_Rotation.x + Back) 
		{
			//GOING BACK
			leftLeg.transform.Rotate (-Vector3.right * speed * Time.deltaTime);	


		} 
		else if (X < leftLeg_Pivot_Start_Rotation.x + Back) 
		{
			CancelInvoke ("LeftLegs_Back");
			InvokeRepeating ("LeftLegs_Front", 0, .01f);
		}
	}

	/// <summary>
	/// The right leg begins on this phase in Walk, half a cycle out of step with the left.
	/// </summary>
	void RightLegs_Back()
	{
		//Score:
		float X = rightLeg.gameObject.transform.localRotation.x;
		float Back = -0.2f;
		float speed = 50;

		//Do:
		if (X > rightLeg_Pivot_Start_Rotation.x + Back) 
		{
			//GOING BACK
			rightLeg.transform.Rotate (-Vector3.right * speed * Time.deltaTime);	


		} 
		else if (X < rightLeg_Pivot_Start_Rotation.x + Back) 
		{
			CancelInvoke ("RightLegs_Back");
			InvokeRepeating ("RightLegs_Front", 0, .01f);
		}
	}

	void RightLegs_Front()
	{
		//Score:
		float X = rightLeg.gameObject.transform.localRotation.x;
		float Front = 0.2f;
		float speed = 50;

		//Do:
		if (X < rightLeg_Pivot_Start_Rotation.x + Front) 
		{
			//Going_Front

			rightLeg.transform.Rotate (Vector3.right * speed * Time.deltaTime);	
		} 
		else if (X > rightLeg_Pivot_Start_Rotation.x + Front) 
		{
			CancelInvoke ("RightLegs_Front");
			InvokeRepeating ("RightLegs_Back", 0, .01f);

		}
	}
    #endregion

	#region LocomotionPivots
	void FallBack()
	{
		// The target is rebuilt each call from the live y and z components; each call moves 30
		// percent of the remaining way, so the steps shrink as the pivot nears it.
		Quaternion rot = Quaternion.Euler (mainPivot_Pivot_Start_Rotation.x - 90, mainPivot.transform.localRotation.y, mainPivot.transform.localRotation.z);
		// Unity's Quaternion equality allows a small tolerance, which lets the shrinking Lerp
		// steps end in the else branch.
		if (mainPivot.transform.localRotation != rot)
		{
			mainPivot.transform.localRotation = Quaternion.Lerp (mainPivot.transform.localRotation, rot, .3f);
		}
		else 
		{
			CancelInvoke ("FallBack");
			print ("done FallBack");
		}
	}

	/// <summary>
	/// Moves 5 percent of the remaining way per call, slower than FallBack, and stops its own
	/// invoke once within tolerance of the stored start.
	/// </summary>
	void StandUp()
	{
		if (mainPivot.transform.localRotation != mainPivot_Pivot_Start_Rotation)
		{
			mainPivot.transform.localRotation = Quaternion.Lerp (mainPivot.transform.localRotation, mainPivot_Pivot_Start_Rotation, .05f);
		}
		else
		{
			CancelInvoke ("StandUp");
			print ("done STAND UP");
		}
	}
	#endregion
  
	#region Reset Rotations
	/// <summary>
	/// CancelInvoke with no name stops every pending invoke on this component, including the walk,
	/// before each pivot is snapped back; mainPivot and legState are left unchanged.
	/// </summary>
	public void Reset_All()
	{
		CancelInvoke ();
		Reset_Neck ();
		Reset_Body ();
		Reset_LeftShoulder ();
		Reset_RightShoulder ();
		Reset_Hip ();
		Reset_LeftLeg ();
		Reset_RightLeg ();
	}

	void Reset_Neck()
	{
		//Neck :
		Quaternion fromRot = neck.transform.localRotation;
		float speed = 90;
		// Quaternion.Lerp clamps t to 0..1, so a speed of 90 acts as 1 and the neck lands on its
		// start rotation in one call; the other resets work the same way.
		neck.transform.localRotation = Quaternion.Lerp (fromRot, neck_Pivot_Start_Rotation, speed);
	}

	void Reset_Body()
	{
		//Body :
		Quaternion fromRot = body.transform.localRotation;
		float speed = 90;
		body.transform.localRotation = Quaternion.Lerp (fromRot, body_Pivot_Start_Rotation, speed);
		// The only place bodyState returns to idle, which reopens TopDownStrike.
		bodyState = BodyState.idle;
	}

	void Reset_LeftShoulder()
	{
		//LeftShoulder :
		Quaternion fromRot = leftShoulder.transform.localRotation;
		float speed = 90;
		leftShoulder.transform.localRotation = Quaternion.Lerp (fromRot, leftShoulder_Pivot_Start_Rotation, speed);
	}

	void Reset_RightShoulder()
	{
		//RightShoulder :
		Quaternion fromRot = rightShoulder.transform.localRotation;
		float speed = 90;
		rightShoulder.transform.localRotation = Quaternion.Lerp (fromRot, rightShoulder_Pivot_Start_Rotation, speed);
	}

	void Reset_Hip()
	{
		//Hip :
		Quaternion fromRot = hip.transform.localRotation;
		float speed = 90;
		hip.transform.localRotation = Quaternion.Lerp (fromRot, hip_Pivot_Start_Rotation, speed);
	}

	void Reset_LeftLeg()
	{
		// Both phases are cancelled first; otherwise the next invoke would turn the leg away from
		// the pose just restored.
		CancelInvoke ("LeftLegs_Front");
		CancelInvoke ("LeftLegs_Back");

		//LeftLeg :
		Quaternion fromRot = leftLeg.transform.localRotation;
		float speed = 90;
		leftLeg.transform.localRotation = Quaternion.Lerp (fromRot, leftLeg_Pivot_Start_Rotation, speed);
	}

	void Reset_RightLeg()
	{
		CancelInvoke ("RightLegs_Front");
		CancelInvoke ("RightLegs_Back");

		//RightLeg :
		Quaternion fromRot = rightLeg.transform.localRotation;
		float speed = 90;
		rightLeg.transform.localRotation = Quaternion.Lerp (fromRot, rightLeg_Pivot_Start_Rotation, speed);
    }
	#endregion
}
