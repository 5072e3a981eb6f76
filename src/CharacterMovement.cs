/*
 * Moves a CharacterController sideways from the static horizontal input and turns the static jump
 * flag into one jump, while gravity pulls it down every frame.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {
	public  static float horizontal ;
	public  static bool jump ;
	public float speed = 1f;
	public float jumpSpeed = 8f;
	public float gravity = 20f;
	private Vector3 moveDirection = Vector3.zero;
	
	void Update() {
		CharacterController controller = GetComponent<CharacterController>();
		// Input is read only while grounded, so in the air the last horizontal velocity is kept.
		if (controller.isGrounded) {
			moveDirection = new Vector3(horizontal, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		if(jump)
			{
			moveDirection.y = jumpSpeed;
				// Clearing the flag here makes each jump request fire once.
				jump = false ;
				}
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
