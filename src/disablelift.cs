/*
 * Returns the lift's parent to its starting position ten seconds after a layer-8 body stops
 * touching it.
 */
using System.Collections;
using UnityEngine;

public class Disablelift : MonoBehaviour
{

    bool isdisable =false;
	Vector3 startpos;
	// Use this for initialization
	void Start () {
		startpos=transform.parent.position;
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		// A body back on the lift drops the reset still waiting from its last exit.
		if(col.gameObject.layer==8)
		{
			StopAllCoroutines();
		}
	}

	void OnCollisionExit(Collision col)
	{
			
			if(col.gameObject.layer==8)
			{
			// Each exit starts its own reset.
			StartCoroutine(waitforreset());
			}
 	}
	
	IEnumerator waitforreset()
	{
		yield return new WaitForSeconds(10);
        transform.parent.position = startpos;

    }
	
	
}
