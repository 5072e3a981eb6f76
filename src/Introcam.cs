/*
 * State of a stunt level's intro, shared through static fields: whether it was skipped and whether
 * the run may start.
 */
using UnityEngine;

public class Introcam : MonoBehaviour {

	public static bool isskiped;
	public static bool nowstart;
}
