/*
 * On any collision, or when a Frontwheel enters its trigger, tweens nextobject along one axis to
 * position, then five seconds later returns this object to its start position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Attachtrigger : MonoBehaviour
{
	
	public bool isreset=true;
	public int objectottween;
	public string axisname;
	public float position;
	public float tweentime;

	public GameObject nextobject;
	private Vector3 startpos;

	private void Start()
	{
		startpos=transform.position;
	}
	
	private void OnCollisionEnter()
	{
		// axisname must be an iTween MoveTo key; position is the world coordinate set on that
		// axis.
		iTween.MoveTo(nextobject, iTween.Hash(axisname,position,"time",tweentime,"easeType","easeInOutQuad"));
		StartCoroutine(waitforreset());
	}

	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Frontwheel")
		{
			iTween.MoveTo(nextobject, iTween.Hash(axisname,position,"time",tweentime,"easeType","easeInOutQuad"));
			StartCoroutine(waitforreset());
		}
	}
	
	private IEnumerator waitforreset()
	{
		yield return new WaitForSeconds(5);
		transform.position=startpos;
	}
}
