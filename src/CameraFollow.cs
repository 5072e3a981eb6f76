/*
 * Keeps the camera 0.5 units left of the target on x every frame, leaving its y and z unchanged.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public Transform _Target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = new Vector3(_Target.position.x - 0.5f,transform.position.y,transform.position.z);
	}
}
