/*
 * Drags the object targ sideways while the mouse is held, within minLimit and maxLimit. A press
 * records its start point. On each held frame dragging is switched on unless the press began
 * inside the GUITexture of the object named ObjtoHave. While dragging, the direction from the
 * press point to the current pointer sets a target x 20 units past targ's x, and targ eases toward
 * it. At maxLimit it is eased back inside; at minLimit it is snapped 0.05 inside and dragging
 * stops for that frame. Release turns dragging off.
 */
using UnityEngine;

public class swipeHorizontal : MonoBehaviour {

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private float weight;
	private float speed =.05f;
	float change = 20;
	float val;

	public GameObject targ;
	public string ObjtoHave;

	public float maxLimit;
	public float minLimit;

	bool swipingisOn;

	bool firstTouch;
	float firstTouchPosX;


	void Update () {
		Swipe();
	}




	public void Swipe()
	{
		if (Input.GetMouseButtonDown(0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);

		}

		// Runs on every held frame, so the ObjtoHave lookup and its rect test repeat each frame; a
		// missing object makes the guiTexture access throw.
		if(Input.GetMouseButton(0)){
			if(!firstTouch){
				firstTouchPosX = firstPressPos.x;
				firstTouch = true;
			}

			// During one hold firstPressPos does not change and firstTouchPosX was copied from it,
			// so the x values stay equal and in effect only the rect test decides.
			if(GameObject.Find(ObjtoHave).guiTexture.GetScreenRect().Contains(firstPressPos) && firstPressPos.x==firstTouchPosX){
				print ("POSES"+firstPressPos.x + "  "+firstTouchPosX);
				swipingisOn = false;
			}else{
				swipingisOn = true;
				print ("POSES"+firstPressPos.x + "  "+firstTouchPosX);
			}
		
		}
		if (Input.GetMouseButtonUp(0))
		{
			// Reset before the dragging block below, so targ does not move on the release frame.
			firstTouch = false;
			swipingisOn = false;
			
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			
			currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
			
			currentSwipe.Normalize ();
			
			if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
			{
			}
			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
			{
			}
			if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
			{
				// These use this object's x, not targ's, and a new hold recomputes val from targ
				// before it is used.
				val = transform.position.x - change;
			}
			if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
			{
				val = transform.position.x + change;
			}
		}

		// Re-measured from the original press each frame, not from the last frame.
		if(swipingisOn){
			print("loop");
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
			currentSwipe.Normalize ();
			
			
			if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
			{
				val = targ.transform.position.x - change;
			}
			if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) 
			{
				val = targ.transform.position.x + change;
			}		
			
			// Above maxLimit targ eases toward maxLimit - 0.05 at deltaTime*0.5, ten times the
			// normal rate, and dragging stays on.
			if(targ.transform.position.x>=maxLimit)
			{
				print("x>="+maxLimit);
				targ.transform.position = Vector3.Lerp (targ.transform.position, new Vector3 (maxLimit-0.05f,targ.transform.position.y,targ.transform.position.z),Time.deltaTime*0.5f);
			}else if(targ.transform.position.x<=minLimit)
			{
				print("x<="+minLimit);
				// Dragging restarts on the next held frame, because the hold check switches it
				// back on.
				swipingisOn = false;
				targ.transform.position = new Vector3 (minLimit+0.05f,targ.transform.position.y,targ.transform.position.z);
			}else{
				print("else all");
				// E.g. targ at x 5 dragged right gives val 25; at 60 fps the factor is about
				// 0.00083, so targ moves about 0.017 that frame.
				targ.transform.position = Vector3.Lerp (targ.transform.position, new Vector3 (+val,targ.transform.position.y,targ.transform.position.z),Time.deltaTime*speed);
			}
		}
	}
	/// <summary>
	/// Its effect lasts one frame if the mouse is still held, since each held frame recomputes the
	/// flag.
	/// </summary>
	void swipingisOut()
	{
		swipingisOn = false;
	}
}
