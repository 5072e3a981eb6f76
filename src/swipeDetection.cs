/*
 * Moves this object sideways in steps of 50 units, one step per horizontal swipe. A press stores
 * the start point. On release the drag is normalised, and if it is mostly horizontal the target x
 * becomes the current x plus or minus 50. Each frame the object eases toward that target while x
 * lies in [-20, 0], and is snapped back to the nearer bound once it leaves that range.
 */
using UnityEngine;

public class swipeDetection : MonoBehaviour {

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private float weight;
	private float speed =.05f;
	float change = 50;
	float val;

	public GameObject targ;

	void Update () {
		Swipe();
	}




	public void Swipe()
	{
		if (Input.GetMouseButtonDown(0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		}
		if (Input.GetMouseButtonUp(0))
		{
			
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			
			currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
			
			// With a length of 1, |y| below 0.5 means within 30 degrees of horizontal; e.g. a drag
			// of (100, 30) becomes about (0.958, 0.287), a right swipe.
			currentSwipe.Normalize ();
			
			if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
			{
			}
			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
			{
			}
			if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
			{
					val = transform.position.x - change;
			}
			if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
			{
					val = transform.position.x + change;
			}
		}

		// val starts at 0, so before any swipe the object eases toward x = 0.
		if(transform.position.x<=0 && transform.position.x>=-20)
		{
					// The factor is tiny: at 60 fps it is 0.05/60 ≈ 0.00083, so each frame covers
					// less than 0.1% of the remaining gap.
					transform.position = Vector3.Lerp (transform.position, new Vector3 (+val,transform.position.y,transform.position.z),Time.deltaTime*speed);
		}else if(transform.position.x>0)
		{
						transform.position = new Vector3(0,transform.position.y,transform.position.z);
		}else if(transform.position.x<-20)
		{
						transform.position = new Vector3(-20,transform.position.y,transform.position.z);
		}
	}
}
