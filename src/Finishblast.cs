/*
 * Whether the bike has reached the finish, shared through a static field.
 */
using UnityEngine;

public class Finishblast : MonoBehaviour {

	public static bool isfinished;
}
