/*
 * Collapses this bridge after the rear wheel leaves it: a Blast copy spawns at the effect's
 * starting spot, the body falls under gravity, and later it is restored and frozen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bridge : MonoBehaviour
{
	private Vector3 startpos;
	private Vector3 effectpos;
	private Quaternion startrot;
	public GameObject effect;
	public GameObject Blast;
	private void Start()
	{
		startpos=transform.position;
		startrot=transform.rotation;
		effectpos=effect.transform.position;
		effect.gameObject.SetActive(false);
	}
	
	private void OnCollisionExit(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
			StartCoroutine(waitforblast());
			GameObject go=(GameObject) Instantiate(Blast,effectpos,Quaternion.identity);
			Destroy(go,1.25f);
		}
	}

	private IEnumerator waitforblast()
	{
		// The body drops 0.1 seconds after the wheel leaves, then gets its start pose back and is
		// frozen 6.3 seconds later, 6.4 seconds after exit in all.
		yield return new WaitForSeconds(0.1f);
		rigidbody.useGravity=true;
		rigidbody.isKinematic=false;
		yield return new WaitForSeconds(1.3f);
		yield return new WaitForSeconds(5);
		transform.position=startpos;
		transform.rotation=startrot;
		rigidbody.isKinematic=true;
		rigidbody.useGravity=false;
	}
}
