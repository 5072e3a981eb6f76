/*
 * On its first trigger entry, turns on gravity for each listed rigidbody in order, 0.1 seconds
 * apart.
 */
using UnityEngine;
using System.Collections;

public class FallingRigidBodies : MonoBehaviour {
	public GameObject[] _rigidBodies;
	
	void OnTriggerEnter(){
		StartCoroutine("OnGravity");
		collider.enabled = false;
	}
	
	IEnumerator OnGravity(){
		foreach(GameObject item in _rigidBodies){
			item.rigidbody.useGravity = true;
			yield return new WaitForSeconds(0.1f);
		}	
	}
}
