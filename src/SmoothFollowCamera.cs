/*
 * A chase camera that eases its distance toward GameManager's maximum above bike speed 10 and
 * toward the minimum below it, then orbits the target at targetAngle. Three modes share
 * targetAngle: rotateAroundPlayer sweeps it down to 40 and then hands over to lookAtTarget, and
 * endLevel raises it toward 90.
 */
using UnityEngine;

public class SmoothFollowCamera : MonoBehaviour {
	public float speed;
	public float smooth = 0.3f;
	public float targetAngle = 360f ;
	public Transform target;
	public Transform endTarget;
	public float height = 3.0f;
	public float distance = 5.0f;
	public float stopX;


	float yVelocity = 0.0F;

	public bool lookAtTarget;
	public bool endLevel;
	public bool rotateAroundPlayer;
	public bool dontLook = false ;

	// Use this for initialization
	void Start () {
// Start replaces the inspector value, so every orbit begins at 40 degrees.
targetAngle = 40f ;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager._manager._motorCycle.bikeVelocity > 10)
						{
				// The distance moves 2 units per second, and the clamp below removes any overshoot
				// from the last step.
				if(distance<GameManager._manager.MaxCamDis)
					distance += Time.deltaTime*2.0f;
				}
				else
				{
			if(distance>GameManager._manager.MinCamDis)
				distance-= Time.deltaTime*2.0f;
				}


		distance = Mathf.Clamp(distance,GameManager._manager.MinCamDis,GameManager._manager.MaxCamDis);
		if (lookAtTarget) {
			// The yaw is smoothed toward targetAngle minus the target's yaw, with smooth as the
			// damping time.
			float total_angle = Mathf.SmoothDampAngle (transform.eulerAngles.y, targetAngle - target.eulerAngles.y, ref yVelocity, smooth);
			Vector3 CamPos = target.position;
			// With distance 5 and height 3, the unrotated offset is 2 up and 5 back.
			CamPos+=Quaternion.Euler(0,total_angle,0)*new Vector3(0,distance-height,-distance);
			transform.position = CamPos ;
			transform.LookAt(target.position);
		}
		else {
			if (!dontLook)
			{
			// Outside follow mode, the camera drifts sideways at 2 units per second while still
			// facing the target.
			transform.Translate(Vector3.right*Time.deltaTime*2);
			transform.LookAt(target.position);
			}
		}
		
		if (rotateAroundPlayer)
			RotateCameraAroundPlayer();
		
		if (endLevel)
			EndLevel ();

	}
	
	void RotateCameraAroundPlayer() {
		// targetAngle drops by speed degrees per second, and at 40 the sweep stops and normal
		// follow takes over.
		if (targetAngle > 40f){
			targetAngle -= Time.deltaTime*speed;
			
			float total_angle = Mathf.SmoothDampAngle (transform.eulerAngles.y, targetAngle - target.eulerAngles.y, ref yVelocity, smooth);
			Vector3 CamPos = target.position;
			CamPos+=Quaternion.Euler(0,total_angle,0)*new Vector3(0,distance-height,-distance);
			transform.position = CamPos ;
			transform.LookAt(target.position);
		}
		else{
			targetAngle = 40f ;
			rotateAroundPlayer = false ;
			lookAtTarget = true ;
		}
		
	}
	
	 void EndLevel()
	{
		// It only rises toward 90, and follow mode applies the angle if lookAtTarget is set.
		if(targetAngle < 90)
		{
			targetAngle += Time.deltaTime * speed ;
		}
	}
}
