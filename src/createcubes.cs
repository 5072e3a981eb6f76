/*
 * Starting one second after start, every five seconds this puts the object back at its starting
 * position and zeroes its Rigidbody velocity.
 */
using UnityEngine;

public class createcubes : MonoBehaviour {
    
    Vector3 startpos;
	// Use this for initialization
	void Start () {
        startpos = transform.position;
        InvokeRepeating("create", 1, 5);

	}
	
	void create () {
        transform.position = startpos;
        rigidbody.velocity = Vector3.zero;
	}
}
