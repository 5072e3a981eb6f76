using UnityEngine;

/// <summary>
/// Tilting the device turns the title left or right, up to 10 degrees either side of where it
/// started.
/// </summary>
public class TitleNameRotate : MonoBehaviour {

	// Use this for initialization
	
	bool forMobile;
	
	float _startRot;
	void Start () {
		
		forMobile = true;
		
		_startRot = transform.rotation.eulerAngles.y;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		Vector3 accelData = Vector3.zero;
		
		// remapping x and y
		accelData.x = -Input.acceleration.y;
		
		accelData.z = Input.acceleration.x;
		
		// normalization
		if (accelData.sqrMagnitude > 1.0f)
			accelData.Normalize();
		// now values are between -1.0 and 1.0
		
		if(forMobile)
		{
		
			if(accelData.z < 0)
			{
			
				
			
			// Both branches do the same thing; a zero tilt does not rotate.
			transform.RotateAround(transform.position,Vector3.up,accelData.z*5);
			
				
			}
		
			else if(accelData.z > 0)
			{
				
			transform.RotateAround(transform.position,Vector3.up,accelData.z*5);
			}	
		}
		
		Vector3 tempVector = transform.rotation.eulerAngles;
		
		// Euler y wraps within 0 to 360, so the turn is clamped as an angle from the start.
		tempVector.y = _startRot + Mathf.Clamp(Mathf.DeltaAngle(_startRot,tempVector.y),-10,10);
		
		transform.rotation = Quaternion.Euler(tempVector);
	
	}
}
