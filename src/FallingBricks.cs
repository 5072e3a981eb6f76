/*
 * On collision, either adds a Rigidbody after one second if none exists, or tweens the brick down
 * by moveDis from its starting y over 20 seconds after a 0.2-second delay.
 */
using UnityEngine;

public class FallingBricks : MonoBehaviour {
	
	public float moveDis;
	
	public bool rigidBodyEffect;
	
	private float y;
	
	
	// Use this for initialization
	void Start () 
	{
		y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter()
	{
		if(rigidBodyEffect)
		{
			Invoke("FallRigidBody", 1);
		}
		
		else
			FALL();
		
	}
	
	void FallRigidBody()
	{
		if(gameObject.rigidbody == null){
		gameObject.AddComponent<Rigidbody>();
		}
	}
	
	void FALL()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", y-moveDis, "time" , 20 , "delay" , 0.2F));		
	}
}
