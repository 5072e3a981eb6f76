/*
 * A component that declares Unity hooks and two private helpers, and no method runs any
 * statements.
 */
using UnityEngine;

public class Gamewin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void adddelay(){

	}
	// Update is called once per frame
	void Update () {
	}

	void clickcontrol(Vector2 pos){
	}

	void OnGUI(){
		
	}
}
