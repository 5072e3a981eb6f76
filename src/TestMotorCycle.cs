/*
 * A keyboard and joystick motorcycle driver. Update sets the accelerate, brake, left and right
 * flags from the arrow keys and two joystick buttons. FixedUpdate turns them into forces, wheel
 * torque and velocity edits on the body and the wheel rigidbodies found in Start. Steering acts
 * only while the throttle is on, and it is scaled by direction. isControllable, canNotStop,
 * AutoMaticMove, direction and onGround are static, so all instances share them. onGround is
 * refreshed by a raycast at the end of each physics step, for the next step to use.
 */
using UnityEngine;

public class TestMotorCycle : MonoBehaviour
{
    private bool forMobile;
    public GUITexture throttleTexture;
    public GUITexture brakeTexture;
    private GUIText coinsText;
    private GUITexture restartTexture;
    public static bool isControllable = true;
    public float speed = 160f;
    public static bool canNotStop;
    public static bool AutoMaticMove;

    public Rigidbody body;
    public Transform frontWheel;

    public Transform rearWheel;

    public int frontTireSpeed;
    static int levelCount;
    public static float direction = 1f;
    private bool isrealsed = true;
    public ParticleSystem dirt;
    private string relesedkeyName = "null";

    private RaycastHit hit;
    public static bool onGround;
    private bool inAir;
    public float inAirRotationSpeed = 2f;
    public float ongroundRotationSpeed = 1.1f;
    float righttiltvalue = -4.5f;
    float valuee = 1f;


    private float pitch;
    private float smooth;
    private bool accelerate;
    private bool brake;
    private bool left;
    private bool right;


    public float bikeVelocity;
    public GameObject _centerOfMass;
    private ControllerTextures _controllerTexture;
    //Assign whether the game is played on mobile or not

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            forMobile = true;
        }
        // Objects on the Motorcycle layer stop colliding with one another. This is a global
        // physics setting and stays in force after this object is gone.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"), LayerMask.NameToLayer("Motorcycle"),true);
        // Looked up by exact child names. The front wheel's spin is then capped at frontTireSpeed
        // and the rear's at speed, 160 rad/s by default.
        frontWheel = transform.FindChild("front wheel").gameObject.transform;
        rearWheel = transform.FindChild("rear wheel").gameObject.transform;
        body = transform.FindChild("body").gameObject.rigidbody;
        frontWheel.GetComponent<Rigidbody>().maxAngularVelocity = (float)frontTireSpeed;
        rearWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;

        isControllable = true;
    }

    //for input and key handling and touch(mobile)
    void Update()
    {


        bikeVelocity = rearWheel.rigidbody.velocity.x;

        if (isControllable)
        {
            
            {
                // Arrow keys set their flag on the press frame and clear it on release. The
                // joystick buttons use GetKey, so holding one sets the flag again every frame.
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
                    accelerate = true;
                }
                else if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.Joystick1Button2))
                {
                    accelerate = false;
                }

                if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKey(KeyCode.Joystick1Button1))
                {
                    brake = true;
                }
                else if (Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.Joystick1Button1))
                {
                    brake = false;
                }
            }



            //Apply RPM value based on acceleration speed
            if (accelerate)
            {
                // Example: a wheel spin of 40 rad/s gives 1600 / 160 = 10, times 2 × 0.02 is 0.4,
                // and plus 1 is 1.4. The clamp after this block then lowers the pitch by 2 ×
                // deltaTime every frame.
                pitch = (rearWheel.rigidbody.angularVelocity.sqrMagnitude / speed);
                pitch *= Time.deltaTime * 2;
                pitch = Mathf.Clamp(pitch + 1f, 0.5f, 1.8f);
            }
            else
            {
                pitch = Mathf.Clamp(pitch - Time.deltaTime * 2, 0.5f, 1.8f);
            }
        }
        pitch = Mathf.Clamp(pitch - Time.deltaTime * 2, 0.5f, 1.8f);
    }

    void FixedUpdate()
    {
        if (isControllable)
        {
            // Wakes a sleeping wheel so the torque below takes effect; because of the else, at
            // most one wheel is woken per step.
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

            if (accelerate)
            {
                // Above 18.5, each step removes 0.5 from x velocity while the forward force keeps
                // pushing.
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
                    // The downward push in local space doubles to -1600 in the air, against -800
                    // on the ground.
                    body.rigidbody.AddRelativeForce(direction * 10, -1600, 0);

                }
                // Time.deltaTime here is the fixed step, so at 0.02 s each wheel gets about -5 of
                // z impulse per step.
                frontWheel.rigidbody.AddTorque(new Vector3(0f, 0f, (direction * (-249.99998f * Time.deltaTime))), ForceMode.Impulse);
                rearWheel.rigidbody.AddTorque(new Vector3(0f, 0f, (direction * (-249.99998f * Time.deltaTime))), ForceMode.Impulse);

                // Steering sits inside the throttle branch, so without throttle the bike is not
                // rotated by the keys. Angular velocity about the body's forward axis is
                // overwritten: ±2 on the ground and ±4 in the air, times direction. With both keys
                // held, left is applied last and wins.
                if (right)
                {
                    if (onGround)
                    {
                        body.rigidbody.AddRelativeForce(direction * -10, -400, 0);
                        body.rigidbody.angularVelocity = body.transform.forward * direction * -2f;
                    }
                    else
                    {
                        body.rigidbody.AddRelativeForce(direction * -20, -700, 0);
                        body.rigidbody.angularVelocity = body.transform.forward * direction * -4f;
                    }
                }
                if (left)
                {
                    if (onGround)
                    {
                        body.rigidbody.AddRelativeForce(direction * 10, 400, 0);
                        body.rigidbody.angularVelocity = body.transform.forward * direction * 2f;

                    }
                    else
                    {
                        body.rigidbody.AddRelativeForce(direction * 20, 700, 0);
                        body.rigidbody.angularVelocity = body.transform.forward * direction * 4f;
                    }
                }
            }

            else if (!AutoMaticMove)
            {
                // Coasting with automatic movement off: beyond ±2, the x velocity moves 0.1 per
                // step toward zero.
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

            if (AutoMaticMove)
            {
                // Applies even while accelerating. Above 5, 0.4 comes off per step, so 7 becomes
                // 6.6; backward motion gets 5 added, so -1 becomes 4.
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
                // Braking uses the previous step's onGround. Without canNotStop, it slows the bike
                // by 0.4 per step toward zero and leaves values from -0.1 to 0 alone.
                if (!canNotStop)
                {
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
                        // At 10 or below, the brake turns the throttle on. It is cleared again
                        // only by an up-arrow or joystick button release.
                        accelerate = true;
                    }
                }

            }
            else
            {
                // This runs after the coasting and automatic branches, so any wheel rotation they
                // froze this step is released unless the bike is braking on the ground.
                rearWheel.rigidbody.freezeRotation = false;
                frontWheel.rigidbody.freezeRotation = false;
                frontWheel.rigidbody.isKinematic = false;
            }


            // Probes from the rear wheel along the body's down axis, for half the wheel collider's
            // height plus 0.2. Any hit sets onGround.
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
