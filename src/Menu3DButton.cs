using UnityEngine;

public class Menu3DButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		ClickEventManager.CheckGUIClick(name);
		// Fixed push on click, using the default force mode.
		rigidbody.AddForce(50,0,-25);
	}
}
