/*
 * Rotates an object either continuously every frame or, after a delay, with one iTween rotation on
 * a single axis chosen by the flags.
 */
using UnityEngine;
using System.Collections;

public class RotatingObjects : MonoBehaviour 
{
	public bool xDir;
	public bool yDir;
	public bool zDir;
	
	public float _val;
	public float time;
	public float delay;
	public iTween.EaseType effectType;
	public iTween.LoopType loopType;
	public bool rotateAround;
	// Use this for initialization
	void Start () 
	{
		// The mode is chosen once at Start, and the coroutine is started by name, so renaming Call
		// breaks it.
		if(!rotateAround)
			StartCoroutine("Call");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(rotateAround)
		{
			if(yDir)
				transform.RotateAround(transform.position,transform.up,(Time.deltaTime*50));
			else if(xDir)
				transform.RotateAround(transform.position,transform.right,(Time.deltaTime*50));
		}
	}
	
	IEnumerator Call()
	{
		yield return new WaitForSeconds(delay);
		// Axis priority is x, then y, then z; with no flag set nothing rotates.
		if(xDir)
		{
			iTween.RotateTo(gameObject,iTween.Hash("x",_val ,"looptype",loopType,"time",time,"easeType",effectType));
		}
		else if(yDir)
		{
			iTween.RotateTo(gameObject,iTween.Hash("y",_val,"looptype",loopType,"time",time,"easeType",effectType));
		}
		else if(zDir)
		{
			iTween.RotateTo(gameObject,iTween.Hash("z",_val,"looptype",loopType,"time",time,"easeType",effectType));
		}
	}
}
