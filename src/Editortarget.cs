/*
 * Whether a level made in the editor is paused, shared through a static field.
 */
using UnityEngine;

public class Editortarget : MonoBehaviour {

	public static bool ispaused;
}
