/*
 * A camera zone along a level. While the bike's body is inside, it sets its flag: istriggered, or
 * islongview for a long-view zone; the follow camera reads them. savepos is the saved restart
 * position.
 */
using UnityEngine;

public class triggercheck : MonoBehaviour {

	public static Vector3 savepos;
	public static bool istriggered;
	public static bool islongview;
	/// <summary>
	/// Set in the scene on a long-view zone.
	/// </summary>
	public bool longview;

	void OnTriggerEnter (Collider obj) {
		Mark (obj, true);
	}

	void OnTriggerExit (Collider obj) {
		Mark (obj, false);
	}

	void Mark (Collider obj, bool inside) {
		if (obj.name != "body") return;
		if (longview) islongview = inside; else istriggered = inside;
	}
}
