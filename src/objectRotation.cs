using UnityEngine;

/// <summary>
/// Spins its object every frame by the inspector angles.
/// </summary>
public class objectRotation : MonoBehaviour {


	public float X_axsis;
	public float Y_axsis;
	public float Z_axsis;

	public static objectRotation mee;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The angles are applied per frame, not per second, so the spin speed follows the frame
		// rate.
		transform.Rotate(X_axsis,Y_axsis,Z_axsis);
	
	}
}
