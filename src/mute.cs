/*
 * Whether the player muted the sound, shared through a static field.
 */
using UnityEngine;

public class mute : MonoBehaviour {

	public static bool mute1;
}
