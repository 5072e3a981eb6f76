/*
 * The level editor's view. It keeps every piece of the level in allobjs, loads the pieces of a
 * level opened for editing, and places the 50x50 delete box (closeBtnBox, GUI coordinates) beside
 * the selected piece. The test ride button starts a ride of the level: nowinTestMode is set, the
 * editor's controls give way to the bike's, the bike starts at Playerpos and the level's clock
 * starts. EditMode brings the editor back after a test ride and stops the clock.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainView : MonoBehaviour {

	public static MainView mee;
	public static List<GameObject> allobjs = new List<GameObject>();
	public static bool nowinTestMode;
	public static Rect closeBtnBox = new Rect(-1000, -1000, 50, 50);

	public GameObject NewlevelCompletesetup;
	public GUITexture testRideBtn;
	GameObject testBike;
	Vector3 editCameraPos;

	// Use this for initialization
	void Start () {
		mee = this;
		nowinTestMode = false;
		Introcam.nowstart = false;
		// A level opened for editing waits in LevelParser until the editor is up.
		if (prevCreated.lvledit)
		{
			LevelParser.loadMyObjectsAfterSceneLoad();
		}
	}

	void Update () {
		if (Input.GetMouseButtonDown(0) && !nowinTestMode && testRideBtn.HitTest(Input.mousePosition))
		{
			TestMode();
		}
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

	void TestMode()
	{
		nowinTestMode = true;
		editCameraPos = Camera.main.transform.position;
		ShowControls("Playarecontrols", false);
		ShowControls("Controls", true);
		testBike = Instantiate(Resources.Load("MainBike"), GameObject.Find("Playerpos").transform.position, Quaternion.identity) as GameObject;
		Introcam.nowstart = true;
		Leveltarget.ResetTimer();
	}

	public void EditMode()
	{
		nowinTestMode = false;
		Introcam.nowstart = false;
		Destroy(testBike);
		Camera.main.transform.position = editCameraPos;
	}

	static void ShowControls(string group, bool show)
	{
		foreach (Transform control in GameObject.Find(group).transform)
		{
			control.guiTexture.enabled = show;
		}
	}

	public void checkLevels()
	{
		print("levels uploaded=" + PlayerPrefs.GetString("lastlevel"));
	}
}
