/*
 * The first entry into the trigger starts the game once, then the trigger disables itself.
 */
using UnityEngine;

public class StartTrigger : MonoBehaviour 
{
	void OnStart () 
	{
	
	}
	
	void OnTriggerEnter()
	{
		GameManager._manager.GameStart();	
		collider.enabled = false;
	}

}
