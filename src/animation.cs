/*
 * Component named animation that does nothing on start or per frame.
 */
using UnityEngine;

public class animation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
