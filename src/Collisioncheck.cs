/*
 * When something stops touching a Bridge-tagged object, that object's rigidbody is released to
 * fall under gravity.
 */
using UnityEngine;

public class Collisioncheck : MonoBehaviour {


	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionExit(Collision col){
		if(col.gameObject.tag == "Bridge") {
			col.gameObject.rigidbody.useGravity = true;
			col.gameObject.rigidbody.isKinematic = false;
		}
	
	}


}
