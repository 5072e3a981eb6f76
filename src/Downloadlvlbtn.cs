/*
 * Holds the style of the user-name field, reached by other scripts through the static meee.
 */
using UnityEngine;

public class Downloadlvlbtn : MonoBehaviour {

	public static Downloadlvlbtn meee;
	public GUIStyle username_style;

	void Awake () {
		meee = this;
	}
}
