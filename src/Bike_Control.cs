/*
 * Controls the motorcycle from keyboard and gamepad. Update turns arrow keys and joystick buttons
 * into held flags for accelerate, brake, left and right. FixedUpdate reads those flags to apply
 * torque to the rear wheel, slow the body's x velocity, and push and spin the body to tilt it. A
 * short raycast below the rear wheel sets the shared static _OnGround and the private minAir that
 * the next physics step uses. Input and physics both run only while mIsMobile is false. _Direction
 * multiplies most forces and spins, so its sign mirrors the controls.
 */
using UnityEngine;
using System.Collections;

public class Bike_Control : MonoBehaviour 
{ 
	private bool mIsMobile = false;
	
	public Rigidbody _Body;
    
    public Transform _FrontFork;
    
	public Transform _FrontWheel;
	
    
    public Transform _RearFork;
	
	public Transform _RearWheel;
	
	public float _Speed = 160f;
    
	public float _GroundedWeightFactor = 20f;
	
	public float _WheelieStrength = 15f;
	
    
	public float _InAirRotationSpeed = 2f;
    
	public float _OngroundRotationSpeed = 1.1f;
    
	public int _FrontTireSpeed = 0;
     
    public static int _Direction = 1;
	public static bool _OnGround  = false;
		
	
    private RaycastHit mhit;
    private bool minAir;
    private bool mfrontinAir;
    private Vector3 mtempPosition;
    private float msmooth = 0f;
    private bool mflip = false;
    private bool maccelerate = false;
    private bool mbrake = false;
    private bool mleft = false;
    private bool mright = false;
	
	/// <summary>
	/// Starts true and is cleared while the horizontal axis is nonzero and either arrow flag is
	/// set.
	/// </summary>
	private bool misrealsed= true;
   	private string mrelesedkeyName = "null";
	/// <summary>
	/// Upper clamp for mvaluee in the accelerate-and-right tilt.
	/// </summary>
	private float mrighttiltvalue = -4.5f;
	
	private float mvaluee = 1f;
	
	public Vector3 _TempPos;
	private bool mleftORrightPressed = false;
	private Transform msmoothPlayer;
	
	// Use this for initialization
	void Start () 
	{
		mIsMobile = true;
		
		 // Parts on the Motorcycle layer do not collide with each other, so body, forks and wheels
		 // can overlap.
		 Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"),LayerMask.NameToLayer("Motorcycle"),true);
		
		// maxAngularVelocity is in radians per second. With the default of 0, the front wheel's
		// spin is clamped to zero, while the rear wheel may reach _Speed.
		_FrontWheel.GetComponent<Rigidbody> ().maxAngularVelocity = _FrontTireSpeed;
		_RearWheel.GetComponent<Rigidbody> ().maxAngularVelocity = _Speed;
		
			
	}
	
	
	// Update is called once per frame
	void Update () 
	{

		
		
		if(mIsMobile == false)
		{
			// GetAxisRaw gives -1, 0 or 1 with no smoothing, so any horizontal input counts at
			// once.
			if(Input.GetAxisRaw("Horizontal") != 0)
			{
				
				mleftORrightPressed = true;
			}else
			{
				mleftORrightPressed = false;
			}
			
			
			// Down and up events fire only on the frame of the change, so the flag stays set from
			// press to release.
			if(Input.GetKeyDown(KeyCode.RightArrow))
			{
				mright = true;
				
			}
			else if(Input.GetKeyUp(KeyCode.RightArrow))
			{
				
				mright = false;
				mrelesedkeyName = "right";
				
				
			}
			
			
			
			if(Input.GetKeyDown(KeyCode.LeftArrow))
			{
					
				mleft = true;
				
			}
			else if(Input.GetKeyUp(KeyCode.LeftArrow))
			{
				
				mleft = false;
				
				
				
			}
			
			
			// The gamepad button uses GetKey, which sets the flag again on every frame it is held.
			if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKey(KeyCode.Joystick1Button2))
			{
				maccelerate = true;
				
				
			}
			
			else if(Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.Joystick1Button2))
			{
				
				maccelerate = false;
				
				
			}
			
			
			
			if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKey(KeyCode.Joystick1Button1))
			{
				
				mbrake = true;
				
				
			}
			else if(Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.Joystick1Button1))
			{
				
				mbrake = false;
				
				
				
			}
			
			
			if(mleftORrightPressed)
			{
				if(mright)
				{
					misrealsed = false;
					
				}		
				
				if(mleft)
				{
					misrealsed = false;
				}
				
				
				
				
				
			}else if(misrealsed == true)
			{
				
			}
		}		
		
	}
	
	
	
	void FixedUpdate()
	{
		
		if(mIsMobile == false)
		{
			
		// Only one sleeping wheel is woken per step because of the else.
		if(_RearWheel.rigidbody.IsSleeping() == true)
		{	
			print("Wake rear up");
			_RearWheel.rigidbody.WakeUp();
			
		}
		else if(_FrontWheel.rigidbody.IsSleeping() == true)
		{
			print("Wake front up");
			_FrontWheel.rigidbody.WakeUp();
		}
		
	   if(!_OnGround)
		{
			
		}

		
		if(maccelerate == true)
		{
			_RearWheel.rigidbody.freezeRotation = false;
			if(_OnGround == true)
			{
				Debug.Log("OnGround");
				// With _Direction 1 and a 0.02 s step, the impulse is -20 × 0.02 = -0.4 about z,
				// which spins the rear wheel forward.
				_RearWheel.rigidbody.AddTorque(new Vector3(0,0,(_Direction*-40/2)* Time.deltaTime), ForceMode.Impulse);
			}else if(mright == true)
			{
				
				Debug.Log("Right");
				
			}else
			{
			}
			
		}
		
		
		if(mbrake == true)
		{
			Debug.Log("Brake");
			// Example: x velocity 5 becomes 4.6 on the next step, and keeps dropping by 0.4 until
			// it is 3 or less. Between 0 and 3, neither branch applies.
			if(_Body.rigidbody.velocity.x > 3 )
			{
				_Body.rigidbody.velocity = new Vector3((_Direction*(_Body.rigidbody.velocity.x - 0.4f)),_Body.rigidbody.velocity.y,_Body.rigidbody.velocity.z);
				_RearWheel.rigidbody.freezeRotation = true;
				_FrontWheel.rigidbody.freezeRotation = true;
			}else if(_Body.rigidbody.velocity.x < 0 )
			{
				
				_Body.rigidbody.velocity = new Vector3((_Direction*( _Body.rigidbody.velocity.x + 0.4f)),_Body.rigidbody.velocity.y,_Body.rigidbody.velocity.z);
				_RearWheel.rigidbody.freezeRotation = true;
				_FrontWheel.rigidbody.freezeRotation = true;
			}
			
			
		}
		else
		{
			_RearWheel.rigidbody.freezeRotation = false;
			_FrontWheel.rigidbody.freezeRotation = false;
			_FrontWheel.rigidbody.isKinematic = false;
		}
		
		// Left takes precedence, because right is only checked in the else.
		if(mleft == true)
		{
			if(minAir == true)
			{
			}
			
			if(maccelerate == false )
			{
				if(minAir == true)
				{
					_Body.rigidbody.AddForce(_Direction*10, 100, 0);
					// Setting angularVelocity directly replaces the spin the physics had computed.
					_Body.rigidbody.angularVelocity = new Vector3(0,0,_Direction*2);
					
				}else if(_Body.rigidbody.velocity.x < -0.1)
				{
				   _Body.rigidbody.AddForce(_Direction*2300,-500, 0);
				}
				
				
			}else
			{
				if(minAir == true)
				{
					if(_Body.rigidbody.velocity.x < 10f)
					{
						
						_Body.rigidbody.AddForce(_Direction*50, 100, 0);
						_Body.rigidbody.angularVelocity = new Vector3(0,0,_Direction*3);
						
					}else
					{
					_Body.rigidbody.AddForce(_Direction*-100, 100, 0);
					_Body.rigidbody.angularVelocity = new Vector3(0,0,(_Direction*_OngroundRotationSpeed));
					}
					
				}else 
				{
					if(_Body.rigidbody.velocity.x < 10f)
					{
						
						_Body.rigidbody.AddForce(_Direction*300,0,0);
						
					}else
					{
					
					_Body.rigidbody.AddForce(_Direction*-200,100,0);
					}
					_Body.rigidbody.angularVelocity = new Vector3(0,0,(_Direction*_OngroundRotationSpeed));
					
				}
				
			}
			
			
			
			
			
		}else if(mright == true)
		{
			
			if(maccelerate == false)
			{
				if(minAir == true)
				{
					
				}else
				{
					// The probe reaches 2 units past the front wheel's half-height, so the push
					// applies only near a surface.
					if(Physics.Raycast(_FrontWheel.position,-_Body.transform.up, out mhit, _FrontWheel.collider.bounds.extents.y + 2f))
					{ 
						  
						if(_Body.rigidbody.velocity.x > -0.1)
						{
							_Body.rigidbody.AddForce(_Direction* -800, 100, 0);
							
						}
					}
				}
				
			}else
			{
				
				
					// rotation.z is a quaternion component, not an angle. mvaluee starts at 1,
					// becomes 1.2, and 1.2 ≥ -4.5, so it is clamped to -4.5 on the first pass.
					if(_Body.rigidbody.rotation.z > 0.3)
					{
					
						mvaluee += 0.2f;
					
						if(mvaluee >= mrighttiltvalue)
						mvaluee = mrighttiltvalue;
						
						_Body.rigidbody.angularVelocity = new Vector3(0,0,_Direction*mvaluee );
						_Body.rigidbody.AddForce(10,0,0);
					}else
					{
						_Body.rigidbody.angularVelocity = new Vector3(0,0,_Direction*-1);
						_Body.rigidbody.AddForce(_Direction*50, 0, 0);
					}
					
			}
			
		}
		
		if(maccelerate == true && mright == true)
		{
			
		}
		
		// Any hit clears minAir, but only a collider tagged Ground sets _OnGround. Landing on
		// another tag therefore counts as neither airborne nor grounded.
		if(Physics.Raycast(_RearWheel.position,-_Body.transform.up, out mhit, _RearWheel.collider.bounds.extents.y + 0.2f))
		{
			if(mhit.collider.tag == "Ground")
			{
				_OnGround = true;
				
			}else
			{
				
				_OnGround = false;
			}
			
			minAir = false;
		
		}else
		{
			_OnGround = false;
			minAir = true;
			
			
			

		}
		 
	}

	}
	
	/// <summary>
	/// Must be started with StartCoroutine. After half a second it releases the front wheel and
	/// brake, and if the bike is moving right it trims x velocity by 0.2 and zeroes y and z.
	/// </summary>
	IEnumerator delayToBrake()
	{
	
		yield return new WaitForSeconds(0.5f);
		_FrontWheel.rigidbody.isKinematic = false;
		mbrake = false;
		
		 if(_Body.rigidbody.velocity.x > 0f)
		{
	       _Body.rigidbody.velocity = new Vector3(_Body.rigidbody.velocity.x - 0.2f,0f,0);
		}
		
		
	}
	
}
