/*
 * Tweens this track to a set angle when the rear wheel touches it, then snaps it back to its start
 * rotation ten seconds after the wheel leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rotatethistrack : MonoBehaviour
{
	
	public string axisname;
	public float rotationvalue;
	public float tweentime;
	
	private Quaternion startrot;

	private void Start()
	{
		startrot = transform.rotation;
	}
	
	private void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
			// The wheel is back on the track: a reset still waiting from its last exit is dropped.
			StopAllCoroutines();
			// axisname must be a key that RotateTo accepts, naming the axis that rotationvalue
			// sets.
			iTween.RotateTo(gameObject, iTween.Hash(axisname,rotationvalue,"time",tweentime,"easeType","easeInOutQuad"));
		}
	}

	private void OnCollisionExit(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
			StartCoroutine(waitforreset());
		}
	}

	private IEnumerator waitforreset()
	{
		yield return new WaitForSeconds(10);
		transform.rotation=startrot;
	}
}
