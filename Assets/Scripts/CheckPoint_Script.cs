/*
 * Sets a shared static flag when any collider enters this trigger.
 */
using UnityEngine;

public class CheckPoint_Script : MonoBehaviour {
		public static bool crossedCheckPoint;

	void OnTriggerEnter(Collider collision) {
		crossedCheckPoint = true;
		
	}
	
}
