/*
 * Eases the main camera's field of view toward 90 on one trigger entry and back toward 60 on the
 * next, and disables each trigger after it fires.
 */
using UnityEngine;
using System.Collections;public class FallingBricksTrigger : MonoBehaviour {
	
	/// <summary>
	/// Static, so every instance shares the toggle: the second trigger entered reverses the first.
	/// </summary>
	static bool enter = false;
	static bool effect = false;
	private float desiredVal = 60;
	void OnTriggerEnter(Collider _obj){
		Debug.Log("Entered");
		if(!enter){
			enter = true;
			desiredVal = 90;
		}
		else{			
			enter = false;
			desiredVal = 60;
		}
		
		effect = true;
		collider.enabled = false;
		
	}
	
	void Update(){
		if(effect){
			if(enter){
				// Moves a deltaTime fraction of the remaining gap each frame, so the view
				// approaches 90 without quite reaching it.
				Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,90,Time.deltaTime);
			}
			else{
				Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,60,Time.deltaTime);
			}
		}
	}
}
