/*
 * Runs the in-level HUD and pause flow. It scales the pause, control and help GUI textures to the
 * screen, plays the first level's help tweens, draws a pause button and a timer, and handles
 * clicks on the pause and fail buttons. Static fields carry state to other scripts and across
 * scene reloads, above all ispaused, isreset and startTime. Pausing takes two steps: OnGUI sets
 * ispaused and starts the panel tweens, then Pause, invoked one second later, mutes audio and
 * freezes time. Continue cancels that invoke and undoes both steps.
 */
using System;
using UnityEngine;


public class Leveltarget : MonoBehaviour
{
    public static GameObject Levelfailobj = null;
	/// <summary>
	/// Static, so it keeps its value across the reload that Pausereplay starts; Awake in the new
	/// scene then restarts the timer.
	/// </summary>
	public static bool isreset;

	/// <summary>
	/// Set by the pause button and cleared by Start and Continue; while true, the help textures are
	/// hidden and OnGUI draws neither the pause button nor the timer.
	/// </summary>
	public static bool ispaused;

	public Transform Pausesetup;

	public int Score;

	/// <summary>
	/// Start copies the inspector's Score into this static field, and Targettime into Timetoassign.
	/// </summary>
	public static int Scoretoassign;

	public static bool isboost;

	/// <summary>
	/// Start resets this to 0; Update reads values 0 to 4 to pick which help panel slides in or
	/// out.
	/// </summary>
	public static int count;

	public int Targettime;

	public static int Timetoassign;

	private GameObject helpobj;

	public static int levelcount;

	public AudioClip[] Audiosounds;

	private RaycastHit hit;

	private Ray ray;

	public static bool skipIt;

	private Texture2D pausetex;

	private int targetseconds;

	/// <summary>
	/// Time.time at the last ResetTimer call; the timer shows the time elapsed since then.
	/// </summary>
	public static float startTime;

	public static float restSeconds;

	public static int roundedRestSeconds;

	private int displaySeconds;

	private int displayMinutes;

	/// <summary>
	/// Never assigned here, so it stays 0 and restSeconds comes out as minus the elapsed time.
	/// </summary>
	private float countDownSeconds;

	private string text;

	private Font myFont;

	private GUIStyle style = new GUIStyle();

	private GUIStyle myStyle = new GUIStyle();

    void Awake()
    {
        // GameObject.Find returns null when no active object has this name, and the next line
        // would then throw.
        Levelfailobj = GameObject.Find("Levelfail");
        // A disabled script's Start waits until it is enabled, so the fail screen stays unbuilt
        // until then.
        Levelfailobj.GetComponent<Levelfail>().enabled = false;
        if (Leveltarget.isreset)
        {
            Leveltarget.ResetTimer();
        }
    }

	void Start()
	{
		myFont = Resources.Load("calibrib") as Font;
		Leveltarget.isboost = false;
		Leveltarget.count = 0;
		// Plays the AudioSource's current clip; Changeclip later swaps in Audiosounds[1].
		base.audio.Play();
		Leveltarget.Timetoassign = this.Targettime;
		Leveltarget.Scoretoassign = this.Score;
		Leveltarget.ispaused = false;
		this.pausetex = Resources.Load("Pause") as Texture2D;
		// Compares the level name from index 5 onward; names shorter than five characters make
		// Substring throw.
		if (Application.loadedLevelName.Substring(5) == "1")
		{
			this.helpobj = GameObject.Find("Helptextures");
			foreach (Transform child in this.helpobj.transform)
			{
				Guitexscale.buttoncalculations(child.guiTexture.pixelInset.width, child.guiTexture.pixelInset.height, 1280f, 720f);
				child.guiTexture.pixelInset = (new Rect(0f, 0f, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval));
			}
		}
		// The pause panel's children and the control buttons are scaled the same way as the help
		// textures.
		foreach (Transform child in this.Pausesetup)
		{
			Guitexscale.buttoncalculations(child.guiTexture.pixelInset.width, child.guiTexture.pixelInset.height, 1280f, 720f);
			child.guiTexture.pixelInset = (new Rect(0f, 0f, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval));
		}
		foreach (Transform child in GameObject.Find("Controls").transform)
		{
			Guitexscale.buttoncalculations(child.guiTexture.pixelInset.width, child.guiTexture.pixelInset.height, 1280f, 720f);
			child.guiTexture.pixelInset = (new Rect(0f, 0f, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval));
		}
	}

	void Update()
	{
		// The help sequence runs only on the level whose name suffix is "1", and only after
		// Introcam.isskiped is set.
		if (Application.loadedLevelName.Substring(5) == "1" && Introcam.isskiped)
		{
			// Each count both sends the previous panel off the bottom (y -1.5) and brings in the
			// next one after a longer delay. For example, count 1 moves Accelhelp out after 0.5 s
			// and Brakehelp in after 1 s, so the outgoing tween ends first.
			if (Leveltarget.count == 0)
			{
				iTween.MoveTo(GameObject.Find("Accelhelp"), iTween.Hash(new object[]
				{
					"y",
					0.25,
					"time",
					0.5f,
					"delay",
					2,
					"easeType",
					"easeOutExpo"
				}));
			}
			if (Leveltarget.count == 1)
			{
				iTween.MoveTo(GameObject.Find("Accelhelp"), iTween.Hash(new object[]
				{
					"y",
					-1.5f,
					"time",
					0.5f,
					"delay",
					0.5f,
					"easeType",
					"easeInExpo"
				}));
				iTween.MoveTo(GameObject.Find("Brakehelp"), iTween.Hash(new object[]
				{
					"y",
					0.05,
					"time",
					0.5f,
					"delay",
					1,
					"easeType",
					"easeOutExpo"
				}));
			}
			if (Leveltarget.count == 2)
			{
				iTween.MoveTo(GameObject.Find("Brakehelp"), iTween.Hash(new object[]
				{
					"y",
					-1.5f,
					"time",
					0.5f,
					"delay",
					0.5,
					"easeType",
					"easeInExpo"
				}));
				iTween.MoveTo(GameObject.Find("Righthelp"), iTween.Hash(new object[]
				{
					"y",
					0.25,
					"time",
					0.5f,
					"delay",
					1,
					"easeType",
					"easeOutExpo"
				}));
			}
			if (Leveltarget.count == 3)
			{
				iTween.MoveTo(GameObject.Find("Righthelp"), iTween.Hash(new object[]
				{
					"y",
					-1.5f,
					"time",
					0.5f,
					"delay",
					0.5,
					"easeType",
					"easeInExpo"
				}));
				iTween.MoveTo(GameObject.Find("Lefthelp"), iTween.Hash(new object[]
				{
					"y",
					0.05,
					"time",
					0.5f,
					"delay",
					1,
					"easeType",
					"easeOutExpo"
				}));
			}
			if (Leveltarget.count == 4)
			{
				iTween.MoveTo(GameObject.Find("Lefthelp"), iTween.Hash(new object[]
				{
					"y",
					-1.5,
					"time",
					0.5f,
					"delay",
					0.5,
					"easeType",
					"easeInExpo"
				}));
			}
			// Both tweens are queued at once: the panel arrives at 1.0 s and leaves at 4.5 s, so
			// it is fully visible for 3.5 s. Clearing the flag makes it fire once each time it is
			// set.
			if (Leveltarget.isboost)
			{
				iTween.MoveTo(GameObject.Find("Boosthelp"), iTween.Hash(new object[]
				{
					"y",
					0.25f,
					"time",
					0.5f,
					"delay",
					0.5,
					"easeType",
					"easeOutExpo"
				}));
				iTween.MoveTo(GameObject.Find("Boosthelp"), iTween.Hash(new object[]
				{
					"y",
					-1.5f,
					"time",
					0.5f,
					"delay",
					4.5,
					"easeType",
					"easeInExpo"
				}));
				Leveltarget.isboost = false;
			}
			// Checked every frame, so the help textures hide and reappear as the pause state
			// toggles.
			if (!Leveltarget.ispaused)
			{
				foreach (Transform child in GameObject.Find("Helptextures").transform)
				{
					child.guiTexture.enabled = true;
				}
			}
			if (Leveltarget.ispaused)
			{
				foreach (Transform child in GameObject.Find("Helptextures").transform)
				{
					child.guiTexture.enabled = false;
				}
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			// Buttons are hit-tested against GUITexture screen rectangles in clickcontrol, not
			// drawn as GUI buttons.
			this.clickcontrol(Input.mousePosition);
		}
	}

	void Changeclip()
	{
		print("executing");
		base.audio.enabled = true;
		base.audio.clip = this.Audiosounds[1];
		base.audio.Play();
	}

	/// <summary>
	/// Each test is an independent if, so one click can match more than one button. Every named
	/// object must exist, since GameObject.Find returns null otherwise.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		if (GameObject.Find("LevelReplay").guiTexture.GetScreenRect().Contains(pos))
		{
			// The lines after LoadLevel still run in this frame; timeScale goes back to 1 because
			// the pause or fail screen had set it to 0.
			Application.LoadLevel(Application.loadedLevelName);
			Time.timeScale = 1f;
			Leveltarget.skipIt = true;
			// Volume comes back only when mute.mute1 is false, so the player's mute setting stays
			// in force after Pause set it to 0.
			if (!mute.mute1)
			{
				AudioListener.volume = 1f;
			}
		}
		if (GameObject.Find("LevelHome").guiTexture.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Menu");
			Time.timeScale = 1f;
			if (!mute.mute1)
			{
				AudioListener.volume = 1f;
			}
		}
		if (GameObject.Find("Pausehome").guiTexture.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Menu");
			Time.timeScale = 1f;
			if (!mute.mute1)
			{
				AudioListener.volume = 1f;
			}
		}
		if (GameObject.Find("Pausereplay").guiTexture.GetScreenRect().Contains(pos))
		{
			// isreset stays true through the reload, so Awake in the new scene calls ResetTimer as
			// well. Playerpos's world position is stored in triggercheck.savepos before the scene
			// changes.
			Leveltarget.isreset = true;
			triggercheck.savepos = GameObject.Find("Playerpos").transform.position;
			Application.LoadLevel(Application.loadedLevelName);
			Leveltarget.ResetTimer();
			Time.timeScale = 1f;
			if (!mute.mute1)
			{
				AudioListener.volume = 1f;
			}
		}
		if (GameObject.Find("Pausecontinue").guiTexture.GetScreenRect().Contains(pos))
		{
			// Continue clicked within the first second cancels the delayed Pause before it mutes
			// and freezes.
			base.CancelInvoke("Pause");
			Time.timeScale = 1f;
			Leveltarget.ispaused = false;
			GameObject.Find("Pausebg").guiTexture.pixelInset = (new Rect(0f, 0f, Screen.width, Screen.height));
			iTween.FadeTo(GameObject.Find("Pausebg"), iTween.Hash(new object[]
			{
				"alpha",
				0,
				"time",
				0.1,
				"delay",
				0.1,
				"easetype",
				"easeOutExpo"
			}));
			iTween.FadeTo(GameObject.Find("Pausebox"), iTween.Hash(new object[]
			{
				"alpha",
				0,
				"time",
				0.1,
				"delay",
				0.1,
				"easetype",
				"easeOutExpo"
			}));
			// x 1.5 moves each pause button past the right edge of the screen.
			iTween.MoveTo(GameObject.Find("Pausehome"), iTween.Hash(new object[]
			{
				"x",
				1.5,
				"time",
				0.1,
				"delay",
				0.1,
				"easetype",
				"easeOutExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausemoregames"), iTween.Hash(new object[]
			{
				"x",
				1.5,
				"time",
				0.1,
				"delay",
				0.1,
				"easetype",
				"easeOutExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausereplay"), iTween.Hash(new object[]
			{
				"x",
				1.5,
				"time",
				0.1,
				"delay",
				0.1,
				"easetype",
				"easeOutExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausesound"), iTween.Hash(new object[]
			{
				"x",
				1.5,
				"time",
				0.1,
				"delay",
				0.1,
				"easetype",
				"easeOutExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausecontinue"), iTween.Hash(new object[]
			{
				"x",
				1.5,
				"time",
				0.1,
				"delay",
				0.1,
				"easetype",
				"easeOutExpo"
			}));
			// Returns the controls to the origin, undoing the shift to x 10 that hides them when
			// pausing.
			GameObject.Find("Controls").transform.position = new Vector3(0f, 0f, 0f);
			if (!mute.mute1)
			{
				AudioListener.volume = 1f;
			}
		}
	}

	void OnGUI()
	{
		// The pause button shows only while unpaused and not crashed. At 1280 px wide it sits at
		// about x 1207.5 and measures 64×64.
		if (!Leveltarget.ispaused && !Motorcycle_Controller.crash && GUI.Button(new Rect(Screen.width / 1.06f, Screen.width / 96, Screen.width / 20, Screen.width / 20), this.pausetex, this.style))
		{
			Leveltarget.ispaused = true;
			GameObject.Find("Controls").transform.position = new Vector3(10f, 0f, 0f);
			iTween.FadeTo(GameObject.Find("Pausebg"), iTween.Hash(new object[]
			{
				"alpha",
				0.25,
				"time",
				0.5f,
				"delay",
				0.2,
				"easetype",
				"easeInExpo"
			}));
			iTween.FadeTo(GameObject.Find("Pausebox"), iTween.Hash(new object[]
			{
				"alpha",
				0.5,
				"time",
				0.5f,
				"delay",
				0.2,
				"easetype",
				"easeInExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausehome"), iTween.Hash(new object[]
			{
				"x",
				0.3,
				"time",
				0.5f,
				"delay",
				0.2,
				"easetype",
				"easeInExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausemoregames"), iTween.Hash(new object[]
			{
				"x",
				0.66,
				"time",
				0.5f,
				"delay",
				0.2,
				"easetype",
				"easeInExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausereplay"), iTween.Hash(new object[]
			{
				"x",
				0.41,
				"time",
				0.5f,
				"delay",
				0.2,
				"easetype",
				"easeInExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausesound"), iTween.Hash(new object[]
			{
				"x",
				0.54,
				"time",
				0.5f,
				"delay",
				0.2,
				"easetype",
				"easeInExpo"
			}));
			iTween.MoveTo(GameObject.Find("Pausecontinue"), iTween.Hash(new object[]
			{
				"x",
				0.28,
				"time",
				0.5f,
				"delay",
				0.2,
				"easetype",
				"easeInExpo"
			}));
			// Time and sound stop after 1s, once the 0.2s delay and 0.5s tweens are done; a click
			// on Continue before then cancels it.
			base.Invoke("Pause", 1f);
		}
		this.myStyle.font = this.myFont;
		this.myStyle.normal.textColor = Color.yellow;
		// Text size follows screen width: 1280 / 30 gives 42 by integer division.
		this.myStyle.fontSize = Screen.width / 30;
		// The timer hides when the level is finished, paused or not yet started, and on the level
		// whose name suffix is "0".
		if (!Finishblast.isfinished && Application.loadedLevelName.Substring(5) != "0" && !Leveltarget.ispaused && Introcam.nowstart)
		{
			// Example: 75.3 s elapsed gives restSeconds -75.3, rounded up to -75. -75 % 60 is -15
			// and -75 / 60 is -1, and Math.Abs turns these into "01:15".
			float elapsed = Time.time - Leveltarget.startTime;
			Leveltarget.restSeconds = this.countDownSeconds - elapsed;
			Leveltarget.roundedRestSeconds = Mathf.CeilToInt(Leveltarget.restSeconds);
			this.displaySeconds = Math.Abs(Leveltarget.roundedRestSeconds % 60);
			this.displayMinutes = Math.Abs(Leveltarget.roundedRestSeconds / 60);
			this.text = string.Format("{0:00}:{1:00}", this.displayMinutes, this.displaySeconds);
			GUI.Label(new Rect(Screen.width / 1.18f, Screen.width / 48, Screen.width / 3.5f, Screen.width / 3.5f), this.text, this.myStyle);
		}
	}

	/// <summary>
	/// Static so that Awake and Pausereplay can restart the timer without an instance.
	/// </summary>
	public static void ResetTimer()
	{
		Leveltarget.startTime = Time.time;
	}

	/// <summary>
	/// Invoked by name one second after the pause button, and cancelled by name in Continue.
	/// </summary>
	void Pause()
	{
		AudioListener.volume = 0f;
		Time.timeScale = 0f;
	}
}
