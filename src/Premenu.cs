/*
 * The splash: after splashTime seconds it moves on to the menu, but only while runWithOutStop is
 * true. The version check clears it when it opens the update popup, and the popup's Close button
 * sets it again.
 */
using UnityEngine;

public class Premenu : MonoBehaviour {

	public static bool runWithOutStop = true;
	public float splashTime = 3f;

	// Use this for initialization
	void Start () {
		Invoke("GoMenu", splashTime);
	}

	void GoMenu () {
		if (runWithOutStop)
		{
			Application.LoadLevel("Menu");
		}
	}
}
