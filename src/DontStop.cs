/*
 * On trigger entry, copies canNotStop onto the motorcycle, then disables its own collider so it
 * fires once.
 */
using UnityEngine;

public class DontStop : MonoBehaviour {
	
	public bool canNotStop;
	
	void OnTriggerEnter()
	{
		print("Entered");
		GameManager._manager._motorCycle.canNotStop = canNotStop; 
		
		collider.enabled = false;
	}
	
}
