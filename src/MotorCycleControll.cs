/*
 * Drives a physics motorcycle made of a body rigidbody and two wheel rigidbodies, all found as
 * children by name in Start. Update turns input into the accelerate, brake, left and right flags
 * and sets the engine pitch. On Android, and here on every platform, that input is device tilt
 * plus touches on two GUI buttons; the keyboard and joystick branch is the alternative.
 * FixedUpdate turns the flags into forces, wheel torque and direct velocity edits, then casts a
 * ray under the rear wheel to refresh onGround for the next step. Dead breaks the bike apart.
 */
using UnityEngine;

public class MotorCycleControll : MonoBehaviour
{
    private bool forMobile;
    public GUITexture throttleTexture;
    public GUITexture brakeTexture;
    public bool isControllable = true;
    /// <summary>
    /// Used twice: as the rear wheel's angular velocity cap set in Start, and as the divisor that
    /// scales wheel spin into engine pitch in Update.
    /// </summary>
    public float speed = 160f;
    /// <summary>
    /// When set, braking on the ground only slows the bike while its x velocity is above 10; at or
    /// below that, braking switches the throttle on instead.
    /// </summary>
    public bool canNotStop;
    /// <summary>
    /// Start forces this to true. While it is true, FixedUpdate keeps pushing x velocity into the 0
    /// to 5 band and skips the idle and fast clip swaps.
    /// </summary>
    public bool AutoMaticMove;

    public Rigidbody body;
    public Transform frontWheel;

    public Transform rearWheel;

    public int frontTireSpeed;
    static int levelCount;
    /// <summary>
    /// Static, so it is shared by every instance. It multiplies the forward force, the wheel torque
    /// and most velocity edits in FixedUpdate.
    /// </summary>
    public static float direction = 1f;
    private bool isrealsed = true;
    public ParticleSystem dirt;
    private string relesedkeyName = "null";

    private RaycastHit hit;
    /// <summary>
    /// Static and shared by every instance. It is written at the end of FixedUpdate, so the
    /// steering, throttle and brake code reads the previous step's value.
    /// </summary>
    public static bool onGround;
    private bool inAir;
    public float inAirRotationSpeed = 2f;
    public float ongroundRotationSpeed = 1.1f;
    float righttiltvalue = -4.5f;
    float valuee = 1f;


    private float pitch;
    private float smooth;
    private bool accelerate;
    /// <summary>
    /// Whether a finger was on the throttle button in the previous Update. This tells a lifted
    /// finger apart from a throttle that the brake switched on.
    /// </summary>
    private bool fingerOnThrottle;
    private bool brake;
    private bool left;
    private bool right;


    /// <summary>
    /// Rear wheel x velocity, refreshed each Update. FixedUpdate reads it to pick the fire particle
    /// cap and the engine clip.
    /// </summary>
    public float bikeVelocity;
    public GameObject _centerOfMass;
    public ControllerTextures _controllerTexture;
    public Transform[] _characterPositions;
    public GameObject _smokeParticeParent;
    GameObject[] _smokeParticles;
    ParticleSystem[] _fire;
    public GameObject _character;
    public Collider _bodyCollider;
    private AudioSource _bikeAudio;
    //Assign whether the game is played on mobile or not

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            forMobile = true;
        }
        frontWheel = transform.FindChild("front wheel");
        rearWheel = transform.FindChild("rear wheel");
        body = transform.FindChild("body").rigidbody;
        // Caps how fast each wheel may spin; with speed at its default of 160, the rear wheel tops
        // out at 160 rad/s.
        frontWheel.GetComponent<Rigidbody>().maxAngularVelocity = (float)frontTireSpeed;
        rearWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;

        Input.multiTouchEnabled = true;
        // This overrides the platform check above, so Update always takes the tilt and touch
        // branch.
        forMobile = true;
        throttleTexture = GameObject.Find("Accel").guiTexture;
        brakeTexture = GameObject.Find("Brake").guiTexture;

        AutoMaticMove = true;
        isControllable = true;

        _controllerTexture = GameObject.Find("Controls").GetComponent<ControllerTextures>();

        SetSmokeParticleEffects();
        // The body collider stays off for the whole ride, and only Dead turns it on.
        _bodyCollider.enabled = false;
        
        if (StaticVariables.checkPointCrossed)
        {
            GameManager._manager.GameStart();
        }

        _bikeAudio = body.GetComponent<AudioSource>();
    }


    /// <summary>
    /// Creates one smoke prefab instance per object tagged SmokePos. Each instance is parented to
    /// the body so it follows the bike, placed on its marker, and its child named fire is cached at
    /// the same index in _fire. With no tagged objects, both arrays are empty and the particle
    /// loops in FixedUpdate do nothing.
    /// </summary>
    void SetSmokeParticleEffects()
    {
        _smokeParticeParent = Resources.Load("GhostRideParticle/SmokeEffectParent") as GameObject;
        var smokePos = GameObject.FindGameObjectsWithTag("SmokePos");
        _smokeParticles = new GameObject[smokePos.Length];
        _fire = new ParticleSystem[smokePos.Length];
        for (int i = 0; i < smokePos.Length; i++)
        {
            _smokeParticles[i] = Instantiate(_smokeParticeParent, transform.position, Quaternion.identity) as GameObject;  
            _smokeParticles[i].transform.parent = body.transform;
            _smokeParticles[i].transform.position = smokePos[i].transform.position;
            _fire[i] = _smokeParticles[i].transform.FindChild("fire").GetComponent<ParticleSystem>();
            _fire[i].maxParticles = 20;
        }
    }

    /// <summary>
    /// Enables the body collider, hides the rider and destroys the joints that tie the wheels to
    /// the body. It then pushes all three parts apart with impulses centred on the body; the body
    /// gets 1000 against 100 for each wheel. Because the joints are gone first, the wheels move off
    /// freely.
    /// </summary>
    public void Dead()
    {
        _bodyCollider.enabled = true;
        _character.SetActive(false);
        Destroy(rearWheel.GetComponent<ConfigurableJoint>());
        Destroy(frontWheel.GetComponent<ConfigurableJoint>());
        rearWheel.rigidbody.AddExplosionForce(100, body.transform.position, 500f, 1f, ForceMode.Impulse);
        frontWheel.rigidbody.AddExplosionForce(100, body.transform.position, 500f, 1f, ForceMode.Impulse);
        body.rigidbody.AddExplosionForce(1000, body.transform.position, 500f, 1f, ForceMode.Impulse);
    }

    //for input and key handling and touch(mobile)
    void Update()
    {

        // Sampled every frame, even while control is off, so FixedUpdate always has a current
        // speed.
        bikeVelocity = rearWheel.rigidbody.velocity.x;

        if (isControllable)
        {
            Vector3 dir = Vector3.zero;
            // Maps device tilt into a flat vector. Only dir.z, taken from the sideways tilt, is
            // used below to steer.
            dir.x = -Input.acceleration.y;
            dir.z = Input.acceleration.x;
            if (dir.sqrMagnitude > 1)
                dir.Normalize();



            if (forMobile)
            {
                // A dead zone of 0.1 on either side: a tilt giving -0.3 steers left, while 0.05
                // leaves both flags off.
                if (dir.z < -0.1f)
                {
                    left = true;
                    right = false;
                }
                else if (dir.z > 0.1f)
                {
                    right = true;
                    left = false;
                }
                else
                {
                    right = false;
                    left = false;
                }

                Touch[] tc = Input.touches;
                // Touches set accelerate and brake; each is cleared once no finger is down on its
                // button, so lifting one finger while another stays releases that one alone. The
                // throttle that the brake turns back on in a DontStop stretch has no finger: it is
                // cleared only when no finger is down.
                valuee = 1f;
                bool throttleHeld = false, brakeHeld = false;


                foreach (Touch t in tc)
                {
                    // Ended and canceled touches are skipped, so a finger lifted this frame
                    // already counts as released.
                    if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                    {
                        if (throttleTexture.HitTest(t.position))
                        {
                            // AccelDown and AccelUp, and BreakDown and BreakUp, fire only when the
                            // flag changes, so the button graphics get one call per press and one
                            // per release.
                            if (!accelerate)
                            {
                                _controllerTexture.AccelDown();
                            }
                            accelerate = true;
                            throttleHeld = true;
                        }
                        if (brakeTexture.HitTest(t.position))
                        {
                            if (!brake)
                            {
                                _controllerTexture.BreakDown();
                            }
                            brake = true;
                            brakeHeld = true;
                        }
                    }

                }
                if (!throttleHeld && (fingerOnThrottle || Input.touchCount == 0))
                {
                    if (accelerate)
                    {
                        _controllerTexture.AccelUp();
                    }
                    accelerate = false;
                }
                fingerOnThrottle = throttleHeld;
                if (!brakeHeld)
                {
                    if (brake)
                    {
                        _controllerTexture.BreakUp();
                    }
                    brake = false;
                }
            }

            else
            {
                // Arrow keys set their flag on the press frame and clear it on the release frame.
                // The joystick buttons use GetKey, so holding one sets the flag again every frame.
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    right = true;
                }
                else if (Input.GetKeyUp(KeyCode.RightArrow))
                {
                    right = false;
                    relesedkeyName = "right";
                }
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    left = true;
                }
                else if (Input.GetKeyUp(KeyCode.LeftArrow))
                {
                    left = false;
                }
                if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKey(KeyCode.Joystick1Button2))
                {
                    if (!accelerate)
                    {
                        _controllerTexture.AccelDown();
                    }
                    accelerate = true;

                }
                else if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.Joystick1Button2))
                {
                    if (accelerate)
                    {
                        _controllerTexture.AccelUp();
                    }
                    accelerate = false;
                }

                if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKey(KeyCode.Joystick1Button1))
                {
                    if (!brake)
                    {
                        _controllerTexture.BreakDown();
                    }
                    brake = true;
                }
                else if (Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.Joystick1Button1))
                {
                    if (brake)
                    {
                        _controllerTexture.BreakUp();
                    }

                    brake = false;
                }
            }



            //Apply RPM value based on acceleration speed
            if (accelerate)
            {
                // Example: a rear wheel spin of 40 rad/s gives a sqrMagnitude of 1600. Divided by
                // speed 160 that is 10, times 2 × 0.02 s is 0.4, and plus 1 gives 1.4, inside the
                // clamp.
                pitch = (rearWheel.rigidbody.angularVelocity.sqrMagnitude / speed);
                pitch *= Time.deltaTime * 2;
                pitch = Mathf.Clamp(pitch + 1f, 0.5f, 1.8f);
            }
            else
            {
                pitch = Mathf.Clamp(pitch - Time.deltaTime * 2, 0.5f, 1.8f);
            }
        }
        // Runs every frame whether or not the bike is controllable, taking another 2 × deltaTime
        // off before the value reaches the audio source; in the example above, 1.4 becomes 1.36.
        pitch = Mathf.Clamp(pitch - Time.deltaTime * 2, 0.5f, 1.8f);
        _bikeAudio.pitch = pitch;
    }

    void FixedUpdate()
    {
        // Above 10, the fire emitters get a cap of 20 and the fast clip; otherwise they get 10 and
        // the idle clip. Each clip is assigned only when it differs, and Play is called only if
        // the source has stopped.
        if (bikeVelocity > 10)
        {
            for (int i = 0; i < _fire.Length; i++)
            {
                _fire[i].maxParticles = 20;
            }

            if (_bikeAudio.clip != GameManager._manager._bikeFast && !AutoMaticMove)
            {
                _bikeAudio.clip = GameManager._manager._bikeFast;
                if (!_bikeAudio.isPlaying)
                {
                    _bikeAudio.Play();
                }

            }
        }
        else
        {
            for (int i = 0; i < _fire.Length; i++)
            {
                _fire[i].maxParticles = 10;
            }

            if (_bikeAudio.clip != GameManager._manager._bikeIdle && !AutoMaticMove)
            {
                _bikeAudio.clip = GameManager._manager._bikeIdle;
                if (!_bikeAudio.isPlaying)
                {
                    _bikeAudio.Play();
                }
                
            }
        }
        if (isControllable)
        {
            // A sleeping wheel would not respond to the torque below. Because of the else, at most
            // one wheel is woken per step.
            if (rearWheel.rigidbody.IsSleeping())
            {
                print("Wake rear up");
                rearWheel.rigidbody.WakeUp();
            }
            else if (frontWheel.rigidbody.IsSleeping())
            {
                print("Wake front up");
                frontWheel.rigidbody.WakeUp();
            }

            // Steering overwrites the body's angular velocity about its forward axis rather than
            // adding to it, and also pushes the body in its own space. In the air the spin is
            // halved and the push doubled. With both flags set, left runs last and its spin wins.
            if (right)
            {
                if (onGround)
                {
                    body.rigidbody.angularVelocity = body.transform.forward * -1f;
                    body.rigidbody.AddRelativeForce(-10, -100, 0);
                    
                }
                else
                {
                    body.rigidbody.angularVelocity = body.transform.forward * -0.5f;
                    body.rigidbody.AddRelativeForce(-10, -200, 0);
                }
            }
            if (left)
            {
                if (onGround)
                {
                    body.rigidbody.angularVelocity = body.transform.forward * 1f;
                    body.rigidbody.AddRelativeForce(10, 100, 0);
                    
                }
                else
                {
                    body.rigidbody.angularVelocity = body.transform.forward * 0.5f;

                    body.rigidbody.AddRelativeForce(10, 200, 0);   
                }
            }
            if (accelerate)
            {
                // Speed cap: above 18.5, each step takes 0.5 off, so 20 becomes 19.5, while the
                // force below keeps pushing.
                if (body.rigidbody.velocity.x > 18.5f)
                {
                    body.rigidbody.velocity = new Vector3(body.rigidbody.velocity.x - 0.5f, body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                }
                if (onGround)
                {
                    body.rigidbody.AddRelativeForce(direction * 10, -800, 0);
                    
                }
                else
                {
                    body.rigidbody.AddRelativeForce(direction * 10, -400, 0);
                   
                }
                // Inside FixedUpdate, Time.deltaTime equals the fixed step, so at 0.02 s each
                // wheel gets an impulse of about -5 about z per step.
                frontWheel.rigidbody.AddTorque(new Vector3(0f, 0f, (direction * (-249.99998f * Time.deltaTime))), ForceMode.Impulse);
                rearWheel.rigidbody.AddTorque(new Vector3(0f, 0f, (direction * (-249.99998f * Time.deltaTime))), ForceMode.Impulse);
            }

            else if (!AutoMaticMove)
            {
                // Coasting with no throttle: beyond ±2, the x velocity creeps 0.1 per step toward
                // zero and the wheels stop rotating.
                if (body.rigidbody.velocity.x > 2)
                {
                    if (body.rigidbody.isKinematic)
                    {
                        body.rigidbody.isKinematic = false;
                    }
                    body.rigidbody.velocity = new Vector3(direction * (body.rigidbody.velocity.x - 0.1f), body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                    rearWheel.rigidbody.freezeRotation = true;
                    frontWheel.rigidbody.freezeRotation = true;
                }
                if (body.rigidbody.velocity.x < -2f)
                {
                    body.rigidbody.velocity = new Vector3(direction * (body.rigidbody.velocity.x + 0.1f), body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                    rearWheel.rigidbody.freezeRotation = true;
                    frontWheel.rigidbody.freezeRotation = true;
                }
            }

            // Runs even while accelerating. Above 5, 0.4 comes off per step, so 7 becomes 6.6;
            // backward motion gets 5 added, so -1 becomes 4. Between 0 and 5 nothing changes.
            if (AutoMaticMove)
            {
                if (body.rigidbody.velocity.x > 5f)
                {
                    body.rigidbody.velocity = new Vector3(direction * (body.rigidbody.velocity.x - 0.4f), body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                    rearWheel.rigidbody.freezeRotation = true;
                    frontWheel.rigidbody.freezeRotation = true;
                }
                else if (body.rigidbody.velocity.x < 0)
                {
                    body.rigidbody.velocity = new Vector3(direction * (body.rigidbody.velocity.x + 5f), body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                    rearWheel.rigidbody.freezeRotation = true;
                    frontWheel.rigidbody.freezeRotation = true;
                }
            }

            if (brake && onGround)
            {
                if (!canNotStop)
                {
                    // Slows by 0.4 per step toward zero in either direction; values between -0.1
                    // and 0 are left alone.
                    if (body.rigidbody.velocity.x > 0)
                    {
                        body.rigidbody.velocity = new Vector3(direction * (body.rigidbody.velocity.x - 0.4f), body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                        rearWheel.rigidbody.freezeRotation = true;
                        frontWheel.rigidbody.freezeRotation = true;
                    }
                    else if (body.rigidbody.velocity.x < -0.1)
                    {
                        body.rigidbody.velocity = new Vector3(direction * (body.rigidbody.velocity.x + 0.4f), body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                        rearWheel.rigidbody.freezeRotation = true;
                        frontWheel.rigidbody.freezeRotation = true;
                    }
                }
                else
               {
                   if (body.rigidbody.velocity.x > 10)
                   {
                       body.rigidbody.velocity = new Vector3(direction * (body.rigidbody.velocity.x - 0.4f), body.rigidbody.velocity.y, body.rigidbody.velocity.z);
                       rearWheel.rigidbody.freezeRotation = true;
                       frontWheel.rigidbody.freezeRotation = true;
                   }
                   else
                   {
                       // At 10 or below, the brake switches the throttle on, so the bike cannot be
                       // brought to a halt while canNotStop is set.
                       accelerate = true;
                   }
               }

            }
            else
            {
                // This runs after the coasting and automatic branches, so any wheel rotation they
                // froze this step is released again unless the bike is braking on the ground.
                rearWheel.rigidbody.freezeRotation = false;
                frontWheel.rigidbody.freezeRotation = false;
                frontWheel.rigidbody.isKinematic = false;
            }


            // The probe runs along the body's own down axis, for half the rear wheel collider's
            // height plus 0.2, so a tilted bike probes at its own angle. Any hit counts as ground.
            if (Physics.Raycast(rearWheel.position, -body.transform.up, out hit, rearWheel.collider.bounds.extents.y + 0.2f))
            {
                if (hit.collider != null)
                {
                    onGround = true;
                }
                else
                {
                    onGround = false;

                }


                inAir = false;
            }
            else
            {
                onGround = false;
                inAir = true;
            }


        }
    }
}
