/*
 * Start and Update have empty bodies, so attaching this component adds no behaviour.
 */
using UnityEngine;

public class mesh : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
