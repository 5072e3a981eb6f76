/*
 * Drives the user-level buttons screen: fades Group2 out on start and forwards each left click to
 * BtnClicksdown.
 */
using UnityEngine;

public class UserlvlBtns : MonoBehaviour {
	
	int[] tabSeries = {1 , 101 , 201, 301, 401, 501, 601, 701, 801, 901};
	bool _boolean = false;
 
	// Use this for initialization
	void Start () {
		
		// GameObject.Find needs an active object named Group2 in the scene, or this line throws.
		iTween.FadeTo(GameObject.Find("Group2").gameObject, iTween.Hash("alpha",0,"time",0.5f,"delay",0.01,"easetype","easeInExpo"));
		
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			
			BtnClicksdown (Input.mousePosition);					
			
		}
		
		
	}
	
	
	void BtnClicksdown(Vector2 position)
	{

	}
	
	
	void _booleanFalse()
	{
		
		_boolean = false;
		
		
	}
}
