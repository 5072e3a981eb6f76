/*
 * Saves the object's start position and rotation, and restores both when it enters a trigger
 * object named Reset.
 */
using UnityEngine;

public class Resetpos : MonoBehaviour
{
	private Vector3 Startpos;
	private Quaternion Startrot;
	private void Start()
	{
		Startpos = transform.position;
		Startrot = transform.rotation;
	}

	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="Reset")
		{
			transform.position=Startpos;
			transform.rotation=Startrot;
		}
	}
}
