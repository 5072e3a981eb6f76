/*
 * Runs the results screen shown after a user-made or editor-tested level is finished. Start works
 * out a time bonus from the remaining time and adds half of the round's score to the saved cash.
 * It slides the board and buttons in with iTween and starts a staged reveal, in which OnGUI draws
 * one more score row each time callbutton1 raises ShowCount. Clicks are ignored until Now sets
 * nowclick one second after Start, and while a publish is running. Replay goes back to the editor
 * or reloads the user level through Leveleditretry, and publish sends the level to the server only
 * while savedtoServer is still false.
 */
using UnityEngine;
using System;

public class NewLvlCompleteUsercreating : MonoBehaviour {
	/// <summary>
	/// Static, so it survives the scene change: the create-new button here sets it to
	/// "createdlevel" and NormalLevelcomplete sets it to its own value.
	/// </summary>
	public static string prevScene = "null";

	/// <summary>
	/// Gates the publish button; the selctCheck tick box toggles it, and Start turns it on again.
	/// </summary>
	private bool TermsAccepted = true;

	public static string NameString = string.Empty;
	public static string EmailString = "demail";

	public GUISkin GuiSkinStyle;
	public GUISkin GuiSkinStyle2;
	public GUISkin GuiSkinStyle3;
	public GUITexture Board;
	public GUITexture home;
	public GUITexture publish;

	public GUITexture reply;
	public GUITexture moregames;
	public GUITexture terms1;
	public GUITexture Next;
	public GUITexture share;
	public GUITexture twitter;
	public GUITexture publishLoading;
	public GUITexture selctCheck;
	public GUITexture watchvideo;
	/// <summary>
	/// Number of score rows OnGUI draws; callbutton1 raises it from 0 to 6, and Replay sets it back
	/// to 0.
	/// </summary>
	private int ShowCount;
	/// <summary>
	/// Stays false until Now runs one second after Start, so a click during the slide-in does
	/// nothing.
	/// </summary>
	private bool nowclick;
	private float timebonus;
	private float cashtoassign;
	/// <summary>
	/// OnGUI draws the score rows only while this object sits below viewport y 0.2.
	/// </summary>
	public static GameObject publishpopup;
	public static int i;
	public static int Publishcount;
	public static float Finalminutes;
	public static float Finalseconds;
	private float Minutes;
	private float Seconds;
	public static GUIText publishtext;
	private GameObject publishBtn;
	private GameObject pclosingBtn;
	private GameObject destination;
	
	public bool savedtoServer;
	public bool publishit;
	private bool hidebutton;

	/// <summary>
	/// Static handle to the latest instance, set in Start.
	/// </summary>
	public static NewLvlCompleteUsercreating mee;
	
	public void Start() {
		mee = this;
		Time.timeScale = 1;
		
		publishit = false;
		hidebutton = false;
		TermsAccepted = true;
		Publishcount = 0;
		publishpopup = GameObject.Find ("publishsuccses");
		// Splits the remaining time into minute and second parts; with whole seconds, 125 gives 2
		// and 5.
		Minutes = Mathf.Abs(Leveltarget.roundedRestSeconds / 60);
		Seconds = Mathf.Abs(Leveltarget.roundedRestSeconds % 60);
		Finalminutes = Minutes;
		Finalseconds = Seconds;
		publishtext = GameObject.Find ("lvlcode").guiText;
		publishtext.fontSize = Screen.width / 30;
		if(Finalminutes < Mathf.Abs(Leveltarget.roundedRestSeconds / 60)){
			Finalminutes=Finalminutes;
		}
		else{
			Finalminutes = Mathf.Abs(Leveltarget.roundedRestSeconds / 60);
		}
		if(Finalseconds < Mathf.Abs(Leveltarget.roundedRestSeconds % 60)){
			Finalseconds=Finalseconds;
		}
		else{
			Finalseconds = Mathf.Abs(Leveltarget.roundedRestSeconds % 60);
		}
		
		// A distance gets 3000 only if both the minute part and the seconds remainder are under
		// its limits, and 1000 otherwise; with distance 1, 0:35 gives 3000 and 1:10 gives 1000.
		// The seconds are checked on their own, so with distance 2, 1:55 gives 1000 because 55 is
		// not under 50. Other distances leave timebonus at 0.
		switch (Menu.lvldistance) {
			
		case 1:
			if(Math.Abs(Leveltarget.roundedRestSeconds / 60) < 1 && Math.Abs(Leveltarget.roundedRestSeconds % 60) < 40){
				timebonus=3000;
			}else{
				timebonus=1000;
			}
			break;
			
		case 2:
			if(Math.Abs(Leveltarget.roundedRestSeconds / 60) < 2 && Math.Abs(Leveltarget.roundedRestSeconds % 60) < 50){
				timebonus=3000;
			}else{
				timebonus=1000;
			}
			break;
			
		case 3:
			if(Math.Abs(Leveltarget.roundedRestSeconds / 60) < 4 && Math.Abs(Leveltarget.roundedRestSeconds % 60) < 54){
				timebonus=3000;
			}else{
				timebonus=1000;
			}
			break;
		}
		
		print ("check complete");
		nowclick = false;
		// Font sizes follow screen width; at 1280 pixels wide the first two skins get 32 and the
		// third gets 25.
		GuiSkinStyle.box.fontSize=Screen.width/40;
		GuiSkinStyle2.box.fontSize=Screen.width/40;
		GuiSkinStyle.box.fontSize=Screen.width/40;
		GuiSkinStyle3.box.fontSize = Screen.width/50;
		
		// GUITexture positions are viewport fractions, and the staggered delays bring the board in
		// first and the buttons after it.
		iTween.MoveTo(Board.gameObject, iTween.Hash("x",0.03,"y",0.07,"time",0.5,"delay",0f,"easetype","easeOutExpo"));
		iTween.MoveTo(terms1.gameObject, iTween.Hash("x",0.28,"y",0.22,"time",0.5,"delay",0.9f,"easetype","easeOutExpo"));
		
		iTween.MoveTo(reply.gameObject, iTween.Hash("x",0.79,"y",0.41,"time",0.5,"delay",0.95f,"easetype","easeOutExpo"));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x",0.8,"y",0.22,"time",0.5,"delay",1f,"easetype","easeOutExpo"));
		
		iTween.MoveTo(home.gameObject, iTween.Hash("x",0.13,"y",0.83f,"time",0.5,"delay",0.9f,"easetype","easeOutExpo"));
		iTween.MoveTo (watchvideo.gameObject, iTween.Hash("x",0.08f,"time",0.5f,"delay",0.9f,"easetype","easeOutExpo"));
		
		// The user-level scene shows Next and Share. An editor test run shows publish and the
		// terms tick box instead, and fades the loading indicator out.
		if(Application.loadedLevelName=="LEVEL_USERS"){
			iTween.MoveTo(	Next.gameObject, iTween.Hash("x",0.79,"y",0.59,"time",0.5,"delay",0.7f,"easetype","easeOutExpo"));
			iTween.MoveTo(share.gameObject, iTween.Hash("x",0.7,"y",0.08,"time",0.5,"delay",0.8f,"easetype","easeOutExpo"));
			
		}else{
			iTween.MoveTo(	publish.gameObject, iTween.Hash("x",0.65,"y",0.08,"time",0.5,"delay",0.8f,"easetype","easeOutExpo"));
			iTween.MoveTo(selctCheck.gameObject, iTween.Hash("y",0.22,"time",0.5,"delay",0.9,"easetype","easeOutExpo"));
			iTween.FadeTo(publishLoading.gameObject,iTween.Hash("alpha",0,"time",0.5,"delay",0f));
		}
		
		// callbutton1 begins the row reveal at 0.5 s, and Now enables clicks at 1 s.
		Invoke ("callbutton1", 0.5f);
		
		Invoke ("Now", 1f);
		// Cash = saved cash + (Scoretoassign + flips*10 + timebonus)/2. For example, 500 saved,
		// 1000, 20 flips and 3000 give 500 + 4200/2 = 2600, which is stored back as an int through
		// its string form.
		cashtoassign = PlayerPrefs.GetInt(gameEnum.Earnedcash) 
			+ (Leveltarget.Scoretoassign + (Motorcycle_Controller.score*10)+ timebonus)/2;
		PlayerPrefs.SetInt(gameEnum.Earnedcash, int.Parse(cashtoassign.ToString()));
		
		// Clears the saved position and sets Leveltarget.isreset, so a replay does not carry over
		// this run's progress.
		triggercheck.savepos = Vector3.zero;
		Leveltarget.isreset = true;
		Invoke ("adddelay", 2f);
		
		print ("mirono stopped recording...");
	}
	
	void adddelay () {
	}
	
	void Now () {
		nowclick = true;
	}
	
	void Update () {
		
		// publishit blocks every button while a publish is in progress.
		if (Input.GetMouseButtonDown (0) && nowclick && !publishit) {
			clickcontrol (Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Each button is found by name and tested on its own screen rect, so one click is checked
	/// against every button in turn.
	/// </summary>
	void clickcontrol (Vector2 pos) {
		// Next and Home both go to the menu by way of the Loading scene, which reads
		// loading.levelname.
		if (GameObject.Find ("Nexta_lvl").guiTexture.GetScreenRect ().Contains (pos)) {
			loading.levelname = "Menu";
			Application.LoadLevel ("Loading");
		}
		if (GameObject.Find ("Homea_lvl").guiTexture.GetScreenRect ().Contains (pos)) {
			loading.levelname = "Menu";
			Application.LoadLevel ("Loading");
		}
		
		if(GameObject.Find("terms1a_lvl").guiTexture.GetScreenRect().Contains(pos)){
			Application.OpenURL("http://stuntgame.example/terms.html");
		}
		
		// Replay moves the board and panels off screen (most of them at once, with time 0) and
		// sets ShowCount to 0 so the rows vanish. It hands off to Leveleditretry, clears the
		// completion flags, and turns the camera's audio back on while turning the target's audio
		// off.
		if (GameObject.Find ("Replaya_lvl").guiTexture.GetScreenRect ().Contains (pos)) {
			iTween.MoveTo(Board.gameObject, iTween.Hash("x",1.03,"y",0.07,"time",0.5,"delay",0f,"easetype","easeOutExpo"));
			iTween.MoveTo(publish.gameObject, iTween.Hash("x",0.38,"y",-1.05,"time",0,"delay",0f,"easetype","easeInExpo"));
			iTween.MoveTo(terms1.gameObject, iTween.Hash("x",0.28,"y",-1.22,"time",0,"delay",0f,"easetype","easeInExpo"));
			
			iTween.MoveTo(reply.gameObject, iTween.Hash("x",1.79,"y",0.41,"time",0,"delay",0f,"easetype","easeInExpo"));
			iTween.MoveTo(moregames.gameObject, iTween.Hash("x",1.8,"y",0.22,"time",0,"delay",0,"easetype","easeInExpo"));
			
			iTween.MoveTo(home.gameObject, iTween.Hash("x",-0.13,"y",0.1,"time",0.5,"delay",0.9f,"easetype","easeOutExpo"));
			ShowCount = 0;
			Leveleditretry();
			hidebutton = false;
			BodyTriggerCs.Islevelcompleted = false;
			Finishblast.isfinished = false;
			GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled = true;
			GameObject.Find("Leveltarget").GetComponent<AudioSource>().enabled = false;
		}
		
		// Publishes only if the terms are ticked and nothing was saved yet. savedtoServer is set
		// before the server call, so a second click cannot send the level again. publishit hides
		// the rows and blocks clicks while the loading indicator fades in.
		if (GameObject.Find ("Fba_lvl").guiTexture.GetScreenRect ().Contains (pos) && TermsAccepted && !savedtoServer) {
			iTween.FadeTo(publishLoading.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0f));
			publishit = true;
			hidebutton = true;
			Publishcount++;
			savedtoServer = true;
			LevelParser.mee.saveToServer(false);
		}
		
		// Sharing passes on the level code that the lvlcode text shows, and works only outside the
		// user-level scene.
		if (GameObject.Find ("Sharea_lvl").guiTexture.GetScreenRect ().Contains (pos)) {
			if(Application.loadedLevelName != "LEVEL_USERS") {
				LevelParser.shareMyLevelCode(publishtext.text);
			}
		}

		if (GameObject.Find ("watchvideoa_lvl").guiTexture.GetScreenRect ().Contains (pos)) {
			print ("watch video");
		}
		
		// Loads the menu after setting Menu.Iscreatenew, clearing Menu.islevelcomplete and
		// recording prevScene; i is set back to 0.
		if (GameObject.Find ("craeteNewa_lvl").guiTexture.GetScreenRect ().Contains (pos)) {
			
			Application.LoadLevel ("Menu");
			Menu.Iscreatenew = true;
			Menu.islevelcomplete = false;
			prevScene = "createdlevel";
			i = 0;
		}
		// Checks first that the button exists, so a scene without it does not fail on the rect
		// lookup.
		if (GameObject.Find ("twittera_lvl")) { 
			if (GameObject.Find ("twittera_lvl").guiTexture.GetScreenRect ().Contains (pos)) {
				string tweetMess = "My Level code: "+publishtext.text+" Can you Play my created level in stuntman 3D -New Stunt Game http://goo.gl/KvCuLD";
				gameConfigs.mee.shareTwitter(tweetMess);
			}
		}
		
		// The tick box's state is read from its current texture name. Unticking clears
		// TermsAccepted and dims publish to alpha 0.1, and ticking restores both.
		if (selctCheck.gameObject.guiTexture.GetScreenRect ().Contains (pos)) {
			print(selctCheck.gameObject.guiTexture.texture.name);
			if(selctCheck.gameObject.guiTexture.texture.name=="select") {
				TermsAccepted = false;
				selctCheck.gameObject.guiTexture.texture = Resources.Load ("Leveleditortexture/Deselect") as Texture2D;
				iTween.FadeTo(publish.gameObject,iTween.Hash("alpha",0.1,"time",0.3));
			}else {
				TermsAccepted = true;
				selctCheck.gameObject.guiTexture.texture = Resources.Load ("Leveleditortexture/Select") as Texture2D;
				iTween.FadeTo(publish.gameObject,iTween.Hash("alpha",1,"time",0.2));
			}
		}
	}
	
	/// <summary>
	/// In the user-level scene this turns off this component and every child GUITexture of the
	/// Crashsetup panel, then reloads the scene. Otherwise it does the same for the MainView panel,
	/// switches the camera to edit mode and shows the play-area controls again. Both paths clear
	/// the test-mode flags, and each child is expected to have a GUITexture.
	/// </summary>
	void Leveleditretry(){
		if (Application.loadedLevelName == "LEVEL_USERS") {
			Crashsetup.mee.NewlevelCompletesetup.GetComponent<NewLvlCompleteUsercreating>().enabled = false;
			foreach (Transform his in Crashsetup.mee.NewlevelCompletesetup.transform) {
				his.guiTexture.enabled = false;
			}
			Application.LoadLevel("LEVEL_USERS");
		} else {
			MainView.mee.NewlevelCompletesetup.GetComponent<NewLvlCompleteUsercreating>().enabled = false;
			foreach (Transform his in MainView.mee.NewlevelCompletesetup.transform) {
				his.guiTexture.enabled = false;
			}
			GameObject.Find ("Camera").GetComponent<MainView> ().EditMode ();
			foreach (Transform his in GameObject.Find ("Playarecontrols").transform) {
				his.guiTexture.enabled = true;
			}
		}
		BodyTriggerCs.EditorlevelComplete = false;
		MainView.nowinTestMode = false;
	}
	
	/// <summary>
	/// Calls itself every 0.15 s until ShowCount reaches 6. The calls at 0.5, 0.65, 0.8, 0.95 and
	/// 1.1 s reveal rows one to five, and the call at 1.25 s takes the count to 6, which stops the
	/// chain.
	/// </summary>
	void callbutton1 () {
		print ("on complete");
		if(ShowCount < 6){
			Invoke ("callbutton1", 0.15f);
			ShowCount ++;
		}
	}
	
	/// <summary>
	/// The total row uses a fixed 1000 for the level score, so 20 flips with a 3000 bonus shows
	/// 4200. The cash row shows the saved cash, which already includes this round's award.
	/// </summary>
	void OnGUI() {
		
		if (publishpopup.transform.position.y<0.2f && !publishit) {
			GUI.skin = GuiSkinStyle;
			if (ShowCount >= 1) {
				GUI.Box (new Rect (Screen.width / 3.1f, Screen.height / 3.2f, Screen.width / 2.8f, Screen.height / 12), "Level Score                   1000");
			}
			if (ShowCount >= 2) {
				GUI.Box (new Rect (Screen.width / 3.1f, Screen.height / 2.45f, Screen.width / 2.8f, Screen.height / 12), "Flip  Score                    " + (Motorcycle_Controller.score*10).ToString());
			}
			if (ShowCount >= 3) {
				GUI.Box (new Rect (Screen.width / 3.1f, Screen.height / 1.98f, Screen.width / 2.8f, Screen.height / 12), "Time  Bonus                   " + timebonus);
			}
			if (ShowCount >= 4) {
				GUI.skin = GuiSkinStyle2;
				GUI.Box (new Rect (Screen.width / 3.1f, Screen.height / 1.65f, Screen.width / 2.8f, Screen.height / 12), "Total Score                  " + (1000 + (Motorcycle_Controller.score*10)+ timebonus));
			}
			if (ShowCount >= 5) {
				GUI.skin = GuiSkinStyle3;
				GUI.Box (new Rect (Screen.width / 1.4f, Screen.height / 10f, Screen.width / 5f, Screen.height / 12), "$" + PlayerPrefs.GetInt(gameEnum.Earnedcash));
			}
			
		}
	}
}
