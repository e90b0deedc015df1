using UnityEngine;

public static class Tower_Type {
	//Mines_Script.switchedOn of a dropped mine that is armed
	public const int Once_Explo = 2;
}//END OF TOWER TYPE
