/*
 * Shows the level-complete summary. On start it records timings, writes the remaining time, slides
 * the board and buttons into place with iTween, adds this run's cash to the saved total and
 * unlocks one more level. Clicks are ignored until Now runs one second later; after that, Next or
 * Home both return to the menu through the Loading scene. OnGUI reveals the score rows one by one
 * as ShowCount grows, and callbutton1 drives that count.
 */
using UnityEngine;
using System;

public class CongratsPage : MonoBehaviour {
	public GUISkin GuiSkinStyle;
	public GUISkin GuiSkinStyle2;
	public GUISkin GuiSkinStyle3;
	
	public GUITexture Board;
	public GUITexture home;
	public GUITexture share;
	public GUITexture Next;
	public GUITexture moregames;
	private int ShowCount=0;
	
	bool nowclick=false;
	float timebonus;
	float cashtoassign;
	public GUIText timerTxt;

	void Start()
	{
		Menu.Isdialymode=false;
		Menu_Vallavex.mee.StoreTheTimings();
		LevelParser.dialychallenge=true;
		timerTxt.fontSize=Screen.width/30;
		
		// Minutes come from integer division and seconds from the remainder, with no zero padding,
		// so 125 shows "2 : 5".
		timerTxt.text=Mathf.Abs(Leveltarget.roundedRestSeconds/60)+" : "+Mathf.Abs(Leveltarget.roundedRestSeconds%60);
	
		timerTxt.pixelOffset=new Vector2(Screen.width*0.15f,Screen.height*0.056f);
		
		Time.timeScale=1;
		nowclick=false;
		GuiSkinStyle.box.fontSize=Screen.width/40;
		GuiSkinStyle2.box.fontSize=Screen.width/40;
		GuiSkinStyle3.box.fontSize=Screen.width/50;
		// The delays stagger the slides from 0 to 1 second, which matches the one-second wait
		// before clicks are accepted.
		iTween.MoveTo(Board.gameObject,iTween.Hash("x",0.03,"y", 0.07,"time",0.5,"delay",0,"easetype","easeOutExpo"));
		iTween.MoveTo(share.gameObject,iTween.Hash("x",0.71,"y", 0.08,"time",0.5,"delay",0.8,"easetype","easeOutExpo"));
		iTween.MoveTo(Next.gameObject,iTween.Hash("x",0.79,"y", 0.5,"time",0.5,"delay",0.9,"easetype","easeOutExpo"));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("x",0.8,"y", 0.28,"time",0.5,"delay",1,"easetype","easeOutExpo"));
		iTween.MoveTo(home.gameObject,iTween.Hash("x",0.13,"y", 0.83,"time",0.5,"delay",0.9,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.Find("watchvideo"),iTween.Hash("x",0.08,"time",0.5,"delay",0.9,"easetype","easeOutExpo"));
		Invoke("callbutton1",0.5f);
		Invoke("Now",1.0f);
		timebonus=1000;
		
		// Adds half the sum of level score, flip score and the fixed 1000 time bonus: score 500
		// with 3 flips adds (500+30+1000)/2 = 765, and the cast below drops any fraction.
		cashtoassign= PlayerPrefs.GetInt(gameEnum.Earnedcash) +   ((Leveltarget.Scoretoassign + (Motorcycle_Controller.score * 10) + timebonus) / 2);
		
		
		PlayerPrefs.SetInt(gameEnum.Earnedcash,(int)cashtoassign);
		
		
		
				
		// Raises the unlocked count by one only while it has not passed this level number, so a
		// replay unlocks nothing.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)<=Menu.Levelnumber)
	   {
		    PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)+1);
	   }
		
		
		
		triggercheck.savepos=Vector3.zero;
		Leveltarget.isreset=true;
		
		
		Invoke("adddelay",2);
		
	}
	
	void adddelay()
	{
	}
	
	void Now()
	{
		nowclick=true;
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0) && nowclick)
		{
			clickcontrol(Input.mousePosition);
		}
	}
	
	
	void clickcontrol(Vector2 pos)
	{
			// Buttons are looked up by object name on every click rather than through the fields.
			if(GameObject.Find("Next").guiTexture.GetScreenRect().Contains(pos))
			{
				loading.levelname="Menu";
				Application.LoadLevel("Loading");
			}
		if(GameObject.Find("watchvideo").guiTexture.GetScreenRect().Contains(pos))
			{
			}
			
			if(GameObject.Find("Home").guiTexture.GetScreenRect().Contains(pos))
			{
				loading.levelname="Menu";
				Application.LoadLevel("Loading");
			}
			
		
	}
	
	
	void callbutton1()
	{
		print("on complete");
		if(ShowCount<6)
		{
			// Reschedules itself every 0.15 s and raises ShowCount up to 6, so each summary row
			// appears in turn.
			Invoke("callbutton1",0.15f);
			ShowCount++;
		}
	}
	
	
	void OnGUI()
	{
		// Later rows switch skins and that choice carries over, so the first skin is set again at
		// the start of each pass.
		GUI.skin=GuiSkinStyle;
	    if(ShowCount>=1)
		{
		GUI.Box(new Rect(Screen.width/3.1f,Screen.height/3.2f,Screen.width/2.8f,Screen.height/12),"Level Score                   "+ Leveltarget.Scoretoassign);
		}
		
		if(ShowCount>=2)
		{
		GUI.Box(new Rect(Screen.width/3.1f,Screen.height/2.45f,Screen.width/2.8f,Screen.height/12),"Flip  Score                    "+ Motorcycle_Controller.score*10);
		}
		
		if(ShowCount>=3)
		{
		GUI.Box(new Rect(Screen.width/3.1f,Screen.height/1.98f,Screen.width/2.8f,Screen.height/12),"Time  Bonus                   "+ timebonus);
		}
		if(ShowCount>=4)
		{
		GUI.skin=GuiSkinStyle2;
		GUI.Box(new Rect(Screen.width/3.1f,Screen.height/1.65f,Screen.width/2.8f,Screen.height/12),"Total Score                  "+ (Leveltarget.Scoretoassign +  (Motorcycle_Controller.score *10) + timebonus));
		}
		
		if(ShowCount>=5)
		{
		GUI.skin=GuiSkinStyle3;
		GUI.Box(new Rect(Screen.width/1.4f,Screen.height/11f,Screen.width/5.0f,Screen.height/12),"$"+ PlayerPrefs.GetInt(gameEnum.Earnedcash));
		}
		
		
	}
	
	
}
