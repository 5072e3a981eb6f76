/*
 * Sets Ball moving when this object is touched, and puts it back at its start position twenty
 * seconds after contact ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Activateball : MonoBehaviour
{
	public GameObject Ball;
	private Vector3 startpos;
	public float speed;
	public bool isloopmove;
	private void Start()
	{
		startpos=Ball.transform.position;
	}

	private void OnCollisionEnter(Collision col)
	{
		// Only layer 8 contacts release the ball, pushing it along world back with force speed; in
		// loop mode any contact enables Loopmove instead.
		if(col.gameObject.layer==8&&!isloopmove)
		{
			Ball.rigidbody.isKinematic=false;
			Ball.rigidbody.AddForce(Vector3.back*speed);
		}
		if(isloopmove)
		{
			Ball.GetComponent<Loopmove>().enabled=true;
		}
	}
	
	private void OnCollisionExit()
	{
		StartCoroutine(waitforreset());
	}
	
	private IEnumerator waitforreset()
	{
		yield return new WaitForSeconds(20);
		Ball.transform.position=startpos;
		Ball.rigidbody.isKinematic=true;
	}
}
