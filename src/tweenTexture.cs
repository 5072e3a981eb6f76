/*
 * Blinks this object forever by chaining alpha fades. Start fades it to 0, then tweenagain and
 * tweenagain2 call each other through iTween's OnComplete, alternating fades to 1 and to 0. Start
 * also stores itself in the static mee and records y values that nothing here uses to move the
 * object.
 */
using UnityEngine;

public class tweenTexture : MonoBehaviour {

	// Use this for initialization
	float moveto;

	public float actualPos;
	private float yLimit = 0.04f;
	bool moveUp;
	public static tweenTexture mee;


	void Start () 
	{
		mee=this;
		
		// Target 0.04 below the starting y.
		moveto = transform.position.y
				-yLimit ;


		print(" move "+moveto);
		actualPos= transform.position.y;
		print(" actualPoas "+actualPos);
		iTween.FadeTo(gameObject,
		              iTween.Hash ("alpha", 0, "time", 0.2,
		             "delay", 0.1,
		             "easetype", "easeOutExpo",
		             "OnComplete","tweenagain"));
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	/// <summary>
	/// Fades in over 0.2 s after a 0.1 s delay, so one full blink cycle lasts about 0.5 s.
	/// OnComplete finds methods by name, so renaming either method ends the loop.
	/// </summary>
	void tweenagain()
	{
		iTween.FadeTo(gameObject,
		              iTween.Hash ("alpha", 1, "time", 0.2f,
		             "delay", 0.1f,
		             "easetype", "easeOutExpo",
		             "OnComplete","tweenagain2"));
	}
	/// <summary>
	/// Fades out with no delay, then hands back to tweenagain.
	/// </summary>
	void tweenagain2()
	{
		iTween.FadeTo(gameObject,
		              iTween.Hash ("alpha", 0, "time", 0.2f,
		             "delay", 0,
		             "easetype", "easeOutExpo",
		             "OnComplete","tweenagain"));
	}

}
