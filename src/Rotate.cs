/*
 * Spins the object about its local back axis at 50 degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	private Vector3 angle=new Vector3();
	private void Start()
	{
		angle = transform.localEulerAngles;
	}

	private void Update()
	{
		angle.x+=Time.deltaTime*100;
		transform.Rotate(Vector3.back*50*Time.deltaTime);
	}
}
