/*
 * The stunt bike's own state, shared through static fields: a crash, whether the rider may still
 * steer, and the flips scored. Each run starts clean; a crash opens the fail screen Leveltarget
 * keeps, and each full turn of the bike scores one flip.
 */
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour {

	public static bool crash;
	public static bool isControllable;
	public static int score;

	float lastAngle;
	float turned;

	void Start () {
		crash = false;
		isControllable = true;
		score = 0;
		lastAngle = transform.eulerAngles.z;
	}

	void Update () {
		if (crash && Leveltarget.Levelfailobj) {
			Leveltarget.Levelfailobj.GetComponent<Levelfail>().enabled = true;
		}
		turned += Mathf.DeltaAngle (lastAngle, transform.eulerAngles.z);
		lastAngle = transform.eulerAngles.z;
		if (Mathf.Abs (turned) >= 360f) {
			score++;
			turned %= 360f;
		}
	}
}
