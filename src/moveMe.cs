/*
 * Applies a force of 10 along world x to the attached Rigidbody on every rendered frame.
 */
using UnityEngine;

public class moveMe : MonoBehaviour
{
    public string rigidgameobjetc;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        rigidbody.AddForce(new Vector3(10, 0, 0));
	}
}
