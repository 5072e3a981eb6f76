/*
 * Drives the level-complete screen. Start slides the board and buttons in with iTween, credits
 * cash, unlocks the next level and resets shared progress state. It then schedules callbutton1 to
 * raise ShowCount every 0.15 seconds, so OnGUI reveals the score rows one by one. Clicks are
 * ignored until Now runs one second in; after that, clickcontrol sends taps on the named buttons
 * to scenes.
 */
using UnityEngine;

public class newGameWin : MonoBehaviour
{
    public GUISkin GuiSkinStyle;
    public GUISkin GuiSkinStyle2;
    public GUISkin GuiSkinStyle3;
    public GUITexture Board;
    public GUITexture home;
    public GUITexture share;
    public GUITexture createNewlevel;
    public GUITexture Next;
    public GUITexture reply;
    public GUITexture moregames;
    int ShowCount;
    bool nowclick;
    float timebonus;
    float cashtoassign;
    // Use this for initialization
    void Start()
    {

        // Invoke delays run on scaled time, so a timeScale of zero left over from gameplay would
        // stall both the reveal and the click unlock.
        Time.timeScale = 1;
        nowclick = false;

        // Font sizes follow screen width using integer division, e.g. a width of 1280 gives 32 and
        // 25.
        GuiSkinStyle.box.fontSize = GuiSkinStyle2.box.fontSize = Screen.width / 40;
        GuiSkinStyle3.box.fontSize = Screen.width / 50;

        //anim
        iTween.MoveTo(Board.gameObject, iTween.Hash("x", .03, "y", .07f, "time", .5, "delay", 0, "easetype", "easeOutExpo"));

        iTween.MoveTo(share.gameObject, iTween.Hash("x", 0.4, "y", 0.18f, "time", 0.5, "delay", 0.8, "easetype", "easeOutExpo"));

        iTween.MoveTo(createNewlevel.gameObject, iTween.Hash("x", 0.73f, "y", .08f, "time", .5, "delay", 0.9, "easetype", "easeOutExpo"));

        iTween.MoveTo(reply.gameObject, iTween.Hash("x", .79, "y", 0.41, "time", .5, "delay", 0.95f, "easetype", "easeOutExpo"));

        iTween.MoveTo(moregames.gameObject, iTween.Hash("x", 0.8, "y", 0.22, "time", .5, "delay", 1, "easetype", "easeOutExpo"));

        iTween.MoveTo(home.gameObject, iTween.Hash("x", 0.13f, "y", .85f, "time", .5, "delay", 0.9, "easetype", "easeOutExpo"));

        iTween.MoveTo(GameObject.Find("watchvideo"), iTween.Hash("y", 0.07, "time", .5, "delay", 0.85, "easetype", "easeOutExpo"));


        Invoke("callbutton1", 0.5f);
        Invoke("Now", 1);


        // The larger bonus requires Timetoassign to be at least the magnitude of
        // roundedRestSeconds, e.g. 60 against -45 gives 3000. Otherwise the bonus is 1000.
        if (Leveltarget.Timetoassign >= Mathf.Abs(Leveltarget.roundedRestSeconds))
        {
            timebonus = 3000;
        }
        else
        {
            timebonus = 1000;
        }
        // Half the total score is added to saved cash, e.g. 500 + (2000 + 3 flips × 10 + 3000) / 2
        // = 3015. Any half point is dropped by the int cast.
        cashtoassign = PlayerPrefs.GetInt(gameEnum.Earnedcash) + ((Leveltarget.Scoretoassign + ((Motorcycle_Controller.score) * 10) + timebonus) / 2);
        PlayerPrefs.SetInt(gameEnum.Earnedcash, (int)cashtoassign);

        // Only completing the highest unlocked level raises the count, e.g. with 3 unlocked, level
        // 3 gives 4, while replaying level 2 changes nothing.
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) <= Menu.Levelnumber)
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);
        }
        triggercheck.savepos = Vector3.zero;

        Leveltarget.isreset = true;
        Invoke("adddelay", 2);
    }
    void adddelay()
    {
    }
    void Now()
    {
        nowclick = true;
    }

    // Update is called once per frame
    void Update()
    {

        // nowclick stays false for the first second, so taps during the slide-in are ignored.
        if (Input.GetMouseButtonDown(0) && nowclick)
        {
            clickcontrol(Input.mousePosition);
        }

    }
    void clickcontrol(Vector2 pos)
    {
        if (GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("Menu");
        }
        if (GameObject.Find("Replay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {

            Leveltarget.isreset = true;
            // Replays the level by scene name, e.g. level 4 loads LEVEL4.
            Application.LoadLevel("LEVEL" + Menu.Levelnumber);
        }
        if (GameObject.Find("Fb").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
        }
        if (GameObject.Find("Createnew").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            //code to Level editor
            Application.LoadLevel("Menu");
            // Static fields survive the scene change, so setting them after the load call still
            // carries them into the menu.
            Menu.Iscreatenew = true;
            NewLvlCompleteUsercreating.prevScene = "NormalLevelCompleted";

        }
        if (GameObject.Find("watchvideo").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
        }
    }
    void callbutton1() {
        print("on complete");
        // The first call at 0.5 seconds sets ShowCount to 1. It reaches 6 at 1.25 seconds, and the
        // chain stops on the following call.
        if (ShowCount < 6)
        {
            Invoke("callbutton1", 0.15f);
            ShowCount++;
        }
    }
    void OnGUI()
    {
        GUI.skin = GuiSkinStyle;

        // Rows appear in order as ShowCount passes 1 to 5. The total row and the cash row switch
        // skins.
        if (ShowCount >= 1)
        {
            GUI.Box(new Rect(Screen.width / 3.1f, Screen.height / 3.2f, Screen.width / 2.8f, (Screen.height / 12)), "Level Score                   " + Leveltarget.Scoretoassign);

        }
        if (ShowCount >= 2)
        {
            GUI.Box(new Rect(Screen.width / 3.1f, Screen.height / 2.45f, Screen.width / 2.8f, (Screen.height / 12)), "Flip  Score                    " + ((Motorcycle_Controller.score) * 10));

        }
        if (ShowCount >= 3)
        {
            GUI.Box(new Rect(Screen.width / 3.1f, Screen.height / 1.98f, Screen.width / 2.8f, (Screen.height / 12)), "Time  Bonus                   " + timebonus);
        }
        if (ShowCount >= 4)
        {
            GUI.skin = GuiSkinStyle2;
            GUI.Box(new Rect(Screen.width / 3.1f, Screen.height / 1.65f, Screen.width / 2.8f, (Screen.height / 12)), "Total Score                  " + ((Leveltarget.Scoretoassign + ((Motorcycle_Controller.score) * 10) + timebonus)));
        }

        if (ShowCount >= 5)
        {
            GUI.skin = GuiSkinStyle3;

			// Earnedcash was already updated in Start, so this box shows the new balance.
			GUI.Box(new Rect(Screen.width / 1.4f, Screen.height / 11f, Screen.width / 5f, (Screen.height / 12)), "$" + PlayerPrefs.GetInt(gameEnum.Earnedcash));
        }



    }
}
