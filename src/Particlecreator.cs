/*
 * Each collision waits Timet seconds, then spawns a copy of effect at every child's position and
 * rotation, and removes each copy after Destroytime seconds.
 */
using UnityEngine;
using System.Collections;

public class Particlecreator : MonoBehaviour {
	
	public GameObject effect;
	public float Timet;
	public float Destroytime;
	
	void Start () {
	
	}
	
	
	/// <summary>
	/// Every hit starts its own coroutine, so several hits give several bursts.
	/// </summary>
	void OnCollisionEnter () {
		StartCoroutine(waitforblast());
	}
	
	IEnumerator waitforblast() {
		
		yield return new WaitForSeconds(Timet);
		foreach (Transform his in this.transform) {
			GameObject particle = (GameObject)Instantiate(effect,his.transform.position,his.transform.rotation);
			Destroy(particle,Destroytime);
		}
		
	}
}
