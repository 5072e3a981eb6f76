/*
 * Camera triggers along a level, shared through static fields: the saved restart position and
 * whether the bike is in a zoom or a long-view area.
 */
using UnityEngine;

public class triggercheck : MonoBehaviour {

	public static Vector3 savepos;
	public static bool istriggered;
	public static bool islongview;
}
