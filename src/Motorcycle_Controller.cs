/*
 * State of the bike in the stunt and user levels, shared through static fields: a crash, whether
 * the rider may still steer, and the flips scored.
 */
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour {

	public static bool crash;
	public static bool isControllable;
	public static int score;
}
