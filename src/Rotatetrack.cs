/*
 * Rotates every child of parent together when the rear wheel touches this object, and restores
 * their rotation ten seconds after the wheel leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rotatetrack : MonoBehaviour
{
	public Transform parent;
	public string axisname;
	public float rotationvalue;
	public float tweentime;
	
	private Dictionary<Transform, Quaternion> startrot = new Dictionary<Transform, Quaternion>();
	private void Start()
	{
		// Each child's own world rotation, which waitforreset gives back to it.
		foreach(Transform tchild in parent)
		{
			startrot[tchild] = tchild.rotation;
		}
	}
	
	private void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
			// The wheel is back on the track: a reset still waiting from its last exit is dropped.
			StopAllCoroutines();
			foreach(Transform tchild in parent)
			{
				iTween.RotateTo(tchild.gameObject, iTween.Hash(axisname,rotationvalue,"time",tweentime,"easeType","easeInOutQuad"));
			}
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
		foreach(Transform tchild in parent)
		{
			tchild.rotation=startrot[tchild];
		}
	}
}
