/*
 * The intro of a stunt level: the camera's flight over the level before the run. The run starts
 * when the intro ends or a tap skips it, and at once when a restart has the intro already skipped
 * (SmoothFollowCs at a saved restart, Leveltarget.skipIt after the fail screen's replay): the clock
 * starts and Leveltarget changes its music. nowstart and isskiped share that with the other scripts.
 */
using UnityEngine;

public class Introcam : MonoBehaviour {

	public static bool isskiped;
	public static bool nowstart;
	/// <summary>
	/// Seconds the intro's flight lasts.
	/// </summary>
	public float introTime = 5f;

	void Start () {
		nowstart = false;
		Invoke ("StartRun", introTime);
	}

	void Update () {
		if (!nowstart && (isskiped || Leveltarget.skipIt || Input.GetMouseButtonDown (0))) {
			StartRun ();
		}
	}

	void StartRun () {
		CancelInvoke ();
		Leveltarget.skipIt = false;
		isskiped = true;
		nowstart = true;
		Leveltarget.ResetTimer ();
		GameObject.Find ("Leveltarget").SendMessage ("Changeclip");
	}
}
