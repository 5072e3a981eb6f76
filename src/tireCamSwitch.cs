/*
 * The bike's saved respawn point in a user level, shared through static fields.
 */
using UnityEngine;

public class tireCamSwitch : MonoBehaviour {

	public static bool savedPoint;
	public static Vector3 bikeposNew;
}
