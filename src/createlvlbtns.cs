/*
 * Runs the create-level menu. Each mouse press is hit-tested against named GUITexture buttons.
 * Theme and distance buttons write Menu.skyboxnumber and Menu.lvldistance and swap textures so
 * that only the chosen button looks selected. OnGUI draws a filtered name field only while
 * Menu_Vallavex.Inselectthemeactive is true. Once a name, a theme and a distance are all set, the
 * start button fades in. Pressing it saves the name, leaves theme mode and shows a tutorial popup
 * whose yes and no buttons load a scene through the Loading scene.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class createlvlbtns : MonoBehaviour
{



    /// <summary>
    /// Horizontal position of the name field. A negative value keeps it left of the screen, e.g. a
    /// width of 1280 gives about -492. Because the field is static it outlives scene loads, so
    /// Start recomputes it.
    /// </summary>
    public static float nametextposs = Screen.width / -2.6f;

    public string playerNametext = string.Empty;
    // Use this for initialization
    void Start()
    {

         playerNametext = string.Empty;
         nametextposs = Screen.width / -2.6f;
        // Prefills the field with the name that was saved the last time a level was created.
        if (PlayerPrefs.HasKey("myuname"))
        {
            playerNametext = PlayerPrefs.GetString("myuname");
        }
     
    }
    void OnGUI()
    {
        if(Menu_Vallavex.Inselectthemeactive)
        {
            // The field accepts at most 8 characters and is drawn only in theme mode. Within that
            // mode, nametextposs decides whether it is on screen.
            playerNametext = GUI.TextField(new Rect(nametextposs, Screen.height /1.24f, Screen.width / 6 , Screen.width / 3.3f), playerNametext, 8, Downloadlvlbtn.meee.username_style);




            // The filter runs after every GUI pass, so anything other than ASCII letters, digits
            // and spaces disappears as soon as it is typed, e.g. "Ab_c!" becomes "Abc". A name
            // made only of spaces still counts as non-empty.
            playerNametext = Regex.Replace(playerNametext, "[^a-zA-Z0-9 ]", string.Empty);;



        }


    }
    // Update is called once per frame
    void Update()
    {
		// Only the frame where a press starts is handled, so holding the button fires each handler
		// once.
		if(Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);   
		}
        // When user create a level.
        if (Menu.skyboxnumber >= 0 && Menu.lvldistance != 0 && playerNametext !=string.Empty)
        {
            // All three choices are needed: a theme index of 0 or more, a nonzero distance and a
            // non-empty name. While they hold, this fade is restarted every frame.
            iTween.FadeTo(GameObject.Find("enterNameSrart").gameObject, iTween.Hash("alpha", .5, "time", 1f, "delay", 0, "easetype", "easeOutExpo"));
        }
      


    }
    /// <summary>
    /// Every button is tested on its own with no else, so later checks see any state that earlier
    /// branches changed during the same press. GameObject.Find only returns active objects, so each
    /// named button must be active in the scene, or GetComponent is called on null.
    /// </summary>
    void clickcontrol(Vector2 pos)
    {   //START BUTTON PRESSED
        if (GameObject.Find("createlvlbtn").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {

            Menu_Vallavex.CreatelvlDown();
            Menu_Vallavex.SelectthemeUp();

            // Brings the name field on screen, e.g. 1280 / 2.9 ≈ 441 pixels from the left.
            nametextposs = Screen.width / 2.9f;
           
         


        }
        if (GameObject.Find("Createlvlback").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Menu_Vallavex.CreatelvlDown();
            Menu_Vallavex.userlvlUp();
        }

        if (GameObject.Find("backSelTheme").GetComponent<GUITexture>().GetScreenRect().Contains(pos)&& Menu_Vallavex.Inselectthemeactive)
        {
            // Pushes the name field far off screen before theme selection closes.
            nametextposs = -20000;
            print("nametextposs"+nametextposs);

            Menu_Vallavex.SelectthemeDown();
            Menu_Vallavex.CreatelvlUp();
        }
      

		// The popup buttons respond only outside theme mode. The target scene name is stored in
		// loading.levelname before the switch to the Loading scene.
		if (GameObject.Find("nobtn").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && !Menu_Vallavex.Inselectthemeactive)
		{
			loading.levelname="LevelEditor";
			Application.LoadLevel("Loading");

		}

        // Yes goes to the tutorial scene by the same route.
        if (GameObject.Find("yesbtn").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && !Menu_Vallavex.Inselectthemeactive)
        {
            loading.levelname="TutorialScene";
            Application.LoadLevel("Loading");
        }
        if (GameObject.Find("1000Mts").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu_Vallavex.Inselectthemeactive)
        {
            distence3();
        }
		// This block is also reached in the same press as the back handler above whenever
		// Inselectthemeactive is still true after it. It calls the same two transitions in the
		// opposite order.
		if (GameObject.Find("backSelTheme").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu_Vallavex.Inselectthemeactive)
		{
			Menu_Vallavex.CreatelvlUp();
			Menu_Vallavex.SelectthemeDown();
		}


        if (GameObject.Find("250Mts").GetComponent<GUITexture>().GetScreenRect().Contains(pos)&& Menu_Vallavex.Inselectthemeactive)
        {
            distence1();
        }
        if (GameObject.Find("500Mts").GetComponent<GUITexture>().GetScreenRect().Contains(pos)&& Menu_Vallavex.Inselectthemeactive)
        {
            distence2();
        }



        if (GameObject.Find("nightTheme").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu_Vallavex.Inselectthemeactive)
        {
            Theme1();
        }
        if (GameObject.Find("fantasyTheme").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu_Vallavex.Inselectthemeactive)
        {
            Theme2();
        }
        if (GameObject.Find("iceTheme").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu_Vallavex.Inselectthemeactive)
        {
            Theme3();
        }
        if (GameObject.Find("desertTheme").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu_Vallavex.Inselectthemeactive)
        {
            Theme4();
        }
        if (GameObject.Find("skyTheme").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu_Vallavex.Inselectthemeactive)
        {
            Theme5();
        }

        // if user enter the name, create the level.
        if (GameObject.Find("enterNameSrart").GetComponent<GUITexture>().GetScreenRect().Contains(pos)&& Menu_Vallavex.Inselectthemeactive && playerNametext != string.Empty && Menu.skyboxnumber >= 0 && Menu.lvldistance != 0)
        {
            // tring to Create the level
            NewLvlCompleteUsercreating.NameString=playerNametext;
            // A new level gets a code of its own when it is saved.
            prevCreated.lvledit = false;
            // Saved under myuname so that Start prefills the field next time.
            PlayerPrefs.SetString("myuname", playerNametext);
            // Clearing the flag hides the name field and disables the theme and distance buttons.
            // It also lets the yes and no buttons respond on later presses.
            Menu_Vallavex.Inselectthemeactive = false;
         // Dims the background and fades in the tutorial question and its two buttons over 0.8
         // seconds.
         iTween.FadeTo(GameObject.Find("blackbg").gameObject, iTween.Hash("alpha", 0.3f, "time", 0.8, "delay", 0.05, "easetype", "easeOutExpo"));
        iTween.FadeTo(GameObject.Find("tutorialpopup").gameObject, iTween.Hash("alpha", 0.5f, "time", 0.8, "delay", 0.05, "easetype", "easeOutExpo"));
        iTween.FadeTo(GameObject.Find("nobtn").gameObject, iTween.Hash("alpha", 0.5f, "time", 0.8, "delay", 0.05, "easetype", "easeOutExpo"));
        iTween.FadeTo(GameObject.Find("yesbtn").gameObject, iTween.Hash("alpha", 0.5f, "time", 0.8, "delay", 0.05, "easetype", "easeOutExpo"));




        }


    }







    // Set distance.

    void distence1()
    {

        // Distance codes are 1, 2 and 3 for the 250, 500 and 1000 buttons. A value of 0 blocks
        // creation.
        Menu.lvldistance = 1;
        
        // Each distance selector gives the chosen button its selected texture and resets the other
        // two, so only one looks chosen.
        GameObject.Find("250Mts").guiTexture.texture = Resources.Load("select theme/250_selected") as Texture2D;
        GameObject.Find("500Mts").guiTexture.texture = Resources.Load("select theme/500mts") as Texture2D;
        GameObject.Find("1000Mts").guiTexture.texture = Resources.Load("select theme/1000mts") as Texture2D;
    }
    // Set distance.
    void distence2()
    {
        Menu.lvldistance = 2;
        GameObject.Find("250Mts").guiTexture.texture = Resources.Load("select theme/250 mts") as Texture2D;
        GameObject.Find("500Mts").guiTexture.texture = Resources.Load("select theme/500_selected") as Texture2D;
        GameObject.Find("1000Mts").guiTexture.texture = Resources.Load("select theme/1000mts") as Texture2D;
    }
    // Set distance.
    void distence3()
    {
        Menu.lvldistance = 3;
        GameObject.Find("250Mts").guiTexture.texture = Resources.Load("select theme/250 mts") as Texture2D;
        GameObject.Find("500Mts").guiTexture.texture = Resources.Load("select theme/500mts") as Texture2D;
        GameObject.Find("1000Mts").guiTexture.texture = Resources.Load("select theme/1000_selected") as Texture2D;
    }
    // Set Theme.
    void Theme1()
    {
        // Theme indexes run from 0 for night to 4 for sky. Each ThemeN highlights its own button
        // and resets the other four, e.g. Theme3 sets 2 and selects the ice button.
        Menu.skyboxnumber = 0;
        GameObject.Find("nightTheme").guiTexture.texture = Resources.Load("select theme/selectedsky1") as Texture2D;
        GameObject.Find("fantasyTheme").guiTexture.texture = Resources.Load("select theme/fantasy") as Texture2D;
        GameObject.Find("iceTheme").guiTexture.texture = Resources.Load("select theme/ice") as Texture2D;
        GameObject.Find("desertTheme").guiTexture.texture = Resources.Load("select theme/desert") as Texture2D;
        GameObject.Find("skyTheme").guiTexture.texture = Resources.Load("select theme/sky scrapper") as Texture2D;
    }

    // Set Theme.
    void Theme2()
    {
        Menu.skyboxnumber = 1;
        GameObject.Find("nightTheme").guiTexture.texture = Resources.Load("select theme/ni8") as Texture2D;
        GameObject.Find("fantasyTheme").guiTexture.texture = Resources.Load("select theme/selectedsky2") as Texture2D;
        GameObject.Find("iceTheme").guiTexture.texture = Resources.Load("select theme/ice") as Texture2D;
        GameObject.Find("desertTheme").guiTexture.texture = Resources.Load("select theme/desert") as Texture2D;
        GameObject.Find("skyTheme").guiTexture.texture = Resources.Load("select theme/sky scrapper") as Texture2D;
    }
    // Set Theme.
    void Theme3()
    {
        Menu.skyboxnumber = 2;
        GameObject.Find("nightTheme").guiTexture.texture = Resources.Load("select theme/ni8") as Texture2D;
        GameObject.Find("fantasyTheme").guiTexture.texture = Resources.Load("select theme/fantasy") as Texture2D;
        GameObject.Find("iceTheme").guiTexture.texture = Resources.Load("select theme/selectedsky3") as Texture2D;
        GameObject.Find("desertTheme").guiTexture.texture = Resources.Load("select theme/desert") as Texture2D;
        GameObject.Find("skyTheme").guiTexture.texture = Resources.Load("select theme/sky scrapper") as Texture2D;
    }
    // Set Theme.
    void Theme4()
    {
        Menu.skyboxnumber = 3;
        GameObject.Find("nightTheme").guiTexture.texture = Resources.Load("select theme/ni8") as Texture2D;
        GameObject.Find("fantasyTheme").guiTexture.texture = Resources.Load("select theme/fantasy") as Texture2D;
        GameObject.Find("iceTheme").guiTexture.texture = Resources.Load("select theme/ice") as Texture2D;
        GameObject.Find("desertTheme").guiTexture.texture = Resources.Load("select theme/selectedsky4") as Texture2D;
        GameObject.Find("skyTheme").guiTexture.texture = Resources.Load("select theme/sky scrapper") as Texture2D;
    }
    // Set Theme.
    void Theme5()
    {
        Menu.skyboxnumber = 4;
        GameObject.Find("nightTheme").guiTexture.texture = Resources.Load("select theme/ni8") as Texture2D;
        GameObject.Find("fantasyTheme").guiTexture.texture = Resources.Load("select theme/fantasy") as Texture2D;
        GameObject.Find("iceTheme").guiTexture.texture = Resources.Load("select theme/ice") as Texture2D;
        GameObject.Find("desertTheme").guiTexture.texture = Resources.Load("select theme/desert") as Texture2D;
        GameObject.Find("skyTheme").guiTexture.texture = Resources.Load("select theme/selectedsky5") as Texture2D;
    }

}
