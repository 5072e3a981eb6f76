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
	
	private Quaternion startrot;
	private void Start()
	{
		// Each pass overwrites startrot, so it ends as the last child's world rotation;
		// waitforreset later gives that one rotation to every child.
		foreach(Transform tchild in parent)
		{
			startrot = tchild.rotation;
		}
	}
	
	private void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Rearwheel")
		{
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
			tchild.rotation=startrot;
		}
	}
}
