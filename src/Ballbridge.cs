/*
 * A layer 8 contact hands this body to physics, and touching the Ballbase object freezes it again.
 */
using UnityEngine;

public class Ballbridge : MonoBehaviour
{
	private void Start()
	{
	}
	
	private void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.layer==8)
		{
		rigidbody.isKinematic=false;
		}
		if(col.gameObject.name=="Ballbase")
		{
			
			rigidbody.isKinematic=true;
		}
	}
}
