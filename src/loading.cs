/*
 * The "Loading" scene's script: it loads the scene named in levelname, which the scene before it set.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	public static string levelname = string.Empty;

	// Use this for initialization
	void Start () {
		Application.LoadLevel(levelname);
	}
}
