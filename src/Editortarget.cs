/*
 * The level editor's counterpart of Leveltarget: whether the editor is paused, shared through a
 * static field. The fail screen of a test ride pauses it; the editor takes input again when it
 * starts.
 */
using UnityEngine;

public class Editortarget : MonoBehaviour {

	public static bool ispaused;

	void Start () {
		ispaused = false;
	}
}
