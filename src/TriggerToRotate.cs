/*
 * On first entry, rotates a target to an absolute angle on each flagged axis over moveTime, then
 * disables its collider.
 */
using UnityEngine;

public class TriggerToRotate : MonoBehaviour 
{
	public GameObject _targetObj;
	public float rotVal;
	public float moveTime;
	public bool xDir;
	public bool yDir;
	public bool zDir;

	public TriggerToRotate()
	{
	}

	void OnTriggerEnter()
	{
		collider.enabled = false;
		
		// The checks are independent, so several axes can each start a tween.
		if(xDir)
		{
			iTween.RotateTo(_targetObj,iTween.Hash("x",rotVal,"time",moveTime));
		}
		if(yDir)
		{
			iTween.RotateTo(_targetObj,iTween.Hash("y",rotVal,"time",moveTime));
		}
		if(zDir)
		{
			iTween.RotateTo(_targetObj,iTween.Hash("z",rotVal,"time",moveTime));
		}
	}
}
