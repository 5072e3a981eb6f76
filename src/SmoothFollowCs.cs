/*
 * Drives the gameplay camera. Start spawns the MainBike prefab at the Playerpos object and makes
 * it the follow target, and Update picks a camera mode each frame from static flags.
 * Finishblast.isfinished sends the camera toward the Finish-tagged object, looking at 'body'.
 * triggercheck.istriggered and islongview widen the distance and change the orbit angle; otherwise
 * distance and angle ease back to 5 and 37. Cam performs the damped follow shared by these modes.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
	public Transform player;


    private GameObject wantedBike;
    private GameObject playerPos;

	public float distance = 1.0f;
	public float height = 2.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	
	
    public static int camchangeangle = 30;
    /// <summary>
    /// Yaw offset in degrees added to the bike's heading in Cam; being static, it carries over
    /// between instances and scene loads.
    /// </summary>
    public static float angle = 37f;



	void Start()
	{
        playerPos = GameObject.Find("Playerpos");

        // The editor and tutorial scenes spawn no bike, so player keeps whatever was assigned in
        // the inspector.
        if (Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "TutorialScene")
        {

            // A non-zero saved position with no pending reset skips the intro; otherwise the reset
            // flag is consumed and the intro plays. Both paths spawn the bike at Playerpos.
            if (triggercheck.savepos != Vector3.zero && Leveltarget.isreset == false)
            {

                wantedBike = (GameObject)Instantiate(Resources.Load("MainBike") as GameObject, playerPos.transform.position, playerPos.transform.rotation);

                Introcam.isskiped = true;

            }
            else
            {


                wantedBike = (GameObject)Instantiate(Resources.Load("MainBike") as GameObject, playerPos.transform.position, playerPos.transform.rotation);

                Leveltarget.isreset = false;

                Introcam.isskiped = false;
            }
            player = wantedBike.transform;
        }


        if ((Application.loadedLevelName == "LEVEL_USERS") || (Application.loadedLevelName == "LEVEL1") || (Application.loadedLevelName == "LEVEL2") || (Application.loadedLevelName == "LEVEL3") || (Application.loadedLevelName == "LEVEL4") || (Application.loadedLevelName == "LEVEL5") || (Application.loadedLevelName == "LEVEL6") || (Application.loadedLevelName == "LEVEL7") || (Application.loadedLevelName == "LEVEL8") || (Application.loadedLevelName == "LEVEL9") || (Application.loadedLevelName == "LEVEL10") || (Application.loadedLevelName == "LEVEL11") || (Application.loadedLevelName == "LEVEL12") || (Application.loadedLevelName == "LEVEL13"))
        {
            print("mirono started new recording Video.....");
        }
	}
	
	void Update () 
	{
        if (Finishblast.isfinished == true)
        {
            transform.position = Vector3.Lerp(transform.position, GameObject.FindWithTag("Finish").transform.position, 1 * Time.deltaTime);

            transform.LookAt(GameObject.Find("body").transform);
        }
        else
        {
            if (triggercheck.istriggered == true)
            {
                // Drops 0.5 degrees per frame, so the rate depends on frame rate: 30 degrees per
                // second at 60 fps.
                angle = angle - 0.5f;
                // A Lerp from d to d+1 by deltaTime yields d + deltaTime, so distance grows by
                // about 1 unit per second.
                distance = Mathf.Lerp(distance, distance + 1f, 1 * Time.deltaTime);
                if (Finishblast.isfinished == true)
                {
                    transform.position = Vector3.Lerp(transform.position, GameObject.FindWithTag("Finish").transform.position, 1 * Time.deltaTime);

                    transform.LookAt(GameObject.Find("body").transform);
                }
                else
                {
                    Cam();
                }
            }
            else if (triggercheck.islongview == true)
            {

                angle = Mathf.Lerp(angle, 0, 1 * Time.deltaTime);
                // Same form as above, giving about 4 units per second, while the angle eases
                // toward 0.
                distance = Mathf.Lerp(distance, distance + 4f, 1 * Time.deltaTime);
                if (Finishblast.isfinished == true)
                {
                    transform.LookAt(GameObject.Find("body").transform);
                }
                else
                {
                    Cam();
                }
            }
            else
            {
                // Normal mode: distance eases toward 5 and angle toward 37.
                distance = Mathf.Lerp(distance, 5f, 1 * Time.deltaTime);
                Cam();
                
                angle = Mathf.Lerp(angle, 37f, 1 * Time.deltaTime);
            }
        }
	}

    void Cam()
    {
        // Nothing happens until a target exists or after it is destroyed.
        if (!player)
            return;

        // Example: a bike heading of 90 with angle 37 aims the camera at yaw 127, reached
        // gradually through rotationDamping.
        float wantedRotationAngle = player.eulerAngles.y + angle;
        float wantedHeight = player.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Places the camera at the bike, backs it off by distance along the damped yaw, then
        // replaces y with the damped height, so height and orbit are smoothed separately.
        transform.position = player.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        Vector3 temp = transform.position;
        temp.y = currentHeight;
        transform.position = temp;

        transform.LookAt(player);
    }
}
