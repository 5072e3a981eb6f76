/*
 * The level editor's view. It keeps every piece of the level in allobjs, loads the pieces of a
 * level opened for editing, and places the 50x50 delete box (closeBtnBox, GUI coordinates) beside
 * the selected piece. nowinTestMode is set while the level is being ridden; EditMode brings the
 * editor back after a test ride.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainView : MonoBehaviour {

	public static MainView mee;
	public static List<GameObject> allobjs = new List<GameObject>();
	public static bool nowinTestMode;
	public static Rect closeBtnBox = new Rect(-1000, -1000, 50, 50);

	public GameObject NewlevelCompletesetup;

	// Use this for initialization
	void Start () {
		mee = this;
		nowinTestMode = false;
		// A level opened for editing waits in LevelParser until the editor is up.
		if (prevCreated.lvledit)
		{
			LevelParser.loadMyObjectsAfterSceneLoad();
		}
	}

	void Update () {
		if (RTController.selectedObject && !nowinTestMode)
		{
			Vector3 pos = Camera.main.WorldToScreenPoint(RTController.selectedObject.transform.position);
			closeBtnBox = new Rect(pos.x + 40, Screen.height - pos.y - 90, 50, 50);
		}
		else
		{
			closeBtnBox = new Rect(-1000, -1000, 50, 50);
		}
	}

	void OnGUI () {
		if (RTController.selectedObject && !nowinTestMode)
		{
			GUI.Box(closeBtnBox, "X");
		}
	}

	public void EditMode()
	{
		nowinTestMode = false;
	}

	public void checkLevels()
	{
		print("levels uploaded=" + PlayerPrefs.GetString("lastlevel"));
	}
}
