/*
 * The finish of a stunt level. When the bike reaches it (BodyTriggerCs.finish) the level is
 * finished: isfinished flies the camera to the finish and stops the clock, and three seconds later
 * the results scene loads. Start clears the flag a previous level's finish left set.
 */
using UnityEngine;

public class Finishblast : MonoBehaviour {

	public static bool isfinished;

	void Start () {
		isfinished = false;
		BodyTriggerCs.finish = false;
	}

	void Update () {
		if (BodyTriggerCs.finish && !isfinished) {
			isfinished = true;
			Invoke ("Results", 3f);
		}
	}

	void Results () {
		Application.LoadLevel ("NormalLevelCompleted");
	}
}
