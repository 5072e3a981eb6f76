/*
 * Loads, saves and publishes user-built levels as XML layouts, and runs a countdown timer and
 * several popups. One instance survives scene changes and is reachable through mee. Loading goes
 * from getLevelDataAt, through PlayerPrefs or the loadLevel download, to
 * parseLevelXMLAndCreateObjs, which keeps the el nodes in allnodes and switches to the Loading
 * scene; loadMyObjectsAfterSceneLoad creates the objects once the new scene has loaded. Saving
 * goes through saveToServer and getallobj_str to localSaveFun, or to UploadData and storeToServer,
 * which fall back to localSaveFun when a request fails. Level lists are underscore-joined
 * PlayerPrefs strings, and per-level values sit under keys that start with the level code.
 */
using UnityEngine;
using System.Net;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using System.Security.Cryptography;
using System.Globalization;


public class LevelParser : MonoBehaviour
{

    /// <summary>
    /// Countdown parts for Update: sec, min and hou tick down each frame and are joined into
    /// timedis, which is shown in displaytimer.
    /// </summary>
    private string timedis;
    private float sec;
    private int min;
    private int hou;

    /// <summary>
    /// Update overwrites this every frame from sec: false once sec is zero or below, true while it
    /// is positive. Start sets it with all parts at zero, so one tick runs and the timer then waits
    /// for dialychallenge.
    /// </summary>
    public static bool startime = false;
    public static GUIText displaytimer;
   

    void Start() {
		
	
        loadingscreen.gameObject.SetActive (false);
        // Both the object and the component outlive Application.LoadLevel, so coroutines started
        // here, such as hitCountPlay and storeToServer, keep running after the scene switch that
        // parsing starts.
        DontDestroyOnLoad(this.gameObject);
        DontDestroyOnLoad(this);
        mee = this;
        startime = true;
        sec =0;
        min = 0;
        hou = 0;
        // Needs an object named CountDowntimer with a GUIText in the starting scene; if Find
        // returns null, the .guiText access throws and the rest of Start does not run.
        displaytimer = GameObject.Find("CountDowntimer").guiText;
        displaytimer.fontSize = Screen.width / 60;
        // On first run both level lists are created as empty strings; later code appends codes to
        // them, separated by underscores.
        if (!PlayerPrefs.HasKey("ulevelss"))
        {
            PlayerPrefs.SetString("ulevelss", string.Empty);
        }
        if (!PlayerPrefs.HasKey("createulevels"))
        {
            PlayerPrefs.SetString("createulevels", string.Empty);
        }
        print("facebook Inteddd..");
        StartCoroutine("getCurrentVerion");

    }

    public static LevelParser mee;
    /// <summary>
    /// Code of the level being loaded, set by getLevelDataAt and read by loadLevel, hitCountPlay
    /// and the static loadMyObjectsAfterSceneLoad.
    /// </summary>
    private static string levelpath;

    public GUIStyle spublishStyle;
    /// <summary>
    /// One-shot request: the next Update clears it and resets the countdown to 23:59:60.
    /// </summary>
    public static bool dialychallenge;



    /// <summary>
    /// iTween slides these popups in viewport units; negative y parks them below the view, and
    /// forerrorpop hit-tests their buttons.
    /// </summary>
    public GUITexture loadingscreen;
    public GUITexture errorPopup;
    public GUITexture invalidCodePopup;
	public GUITexture neterrorokbtn;
	public GUITexture codeerrorokbtn;
	public GUITexture preloaderScreen;
	
	public GUITexture updateBtn;
    public GUITexture UpdatePopup;
    public GUITexture CloseBtn;

    public GUITexture publishpopup;
    public GUITexture publishpopupokbtn;
      
    public Material[] skybox;

    string[] atoz = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "k", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
    /// <summary>
    /// el nodes from the last parsed layout, kept static across the scene switch until
    /// loadMyObjectsAfterSceneLoad creates them.
    /// </summary>
    private static XmlNodeList allnodes;

    /// <summary>
    /// Last serialized layout; both the upload path and localSaveFun read it, so a failed upload
    /// can still be saved locally.
    /// </summary>
    private string XmlizedString = "<main></main>";

    byte[] bytes;
    string storeServerLink = "http://bribevia.example/stuntman3d/register.php?";
    string countPlayedURL = "http://bribevia.example/stuntman3d/totalplayed.php?levelname=";

    /// <summary>
    /// Name of the level being saved: the PlayerPrefs key of its XML, the prefix of its metadata
    /// keys and the upload file name before .xml.
    /// </summary>
    public string _FileName;
    string versioncheckurl = "http://bribevia.example/stuntman3d/currentversion.php";
    string mycurrentVerion = "18";
    /// <summary>
    /// Runs after the target scene has loaded, using the nodes stored by
    /// parseLevelXMLAndCreateObjs. Every node needs name, xx, yy and rotz attributes, and name must
    /// match a Resources path; the values are read with a dot for the decimal point, as saved.
    /// </summary>
    public static void loadMyObjectsAfterSceneLoad()
    {
        foreach (XmlNode node in allnodes)
        {
            string nameObj = node.Attributes.GetNamedItem("name").Value;
            string xx = node.Attributes.GetNamedItem("xx").Value;
            string yy = node.Attributes.GetNamedItem("yy").Value;
            string rotz = node.Attributes.GetNamedItem("rotz").Value;
            // Objects sit on the z = 0 plane, and only the layout's z rotation is applied,
            // replacing the identity rotation given to Instantiate.
            GameObject ttt = Instantiate(Resources.Load(nameObj), new Vector3(float.Parse(xx, CultureInfo.InvariantCulture), float.Parse(yy, CultureInfo.InvariantCulture), 0), Quaternion.identity) as GameObject;
            ttt.transform.eulerAngles = new Vector3(0, 0, float.Parse(rotz, CultureInfo.InvariantCulture));
            // Instantiate names copies with a (Clone) suffix; resetting the name to the Resources
            // path lets getallobj_str write a name that loads again.
            ttt.name = nameObj;
            // allobjs is the list that getallobj_str saves and getLevelDataAt clears; in edit mode
            // the object also goes to RTController.InventortList.
            MainView.allobjs.Add(ttt);
            if (prevCreated.lvledit)
            {
                RTController.InventortList.Add(ttt);
            }

        }
        // Moves the end marker to the Endpoint object picked by lvldistance, e.g. lvldistance 3
        // selects Endpoint3; that object must exist whenever LevelComplete_End does.
        if (GameObject.Find("LevelComplete_End"))
        {
            GameObject.Find("LevelComplete_End").transform.position = GameObject.Find("Endpoint" + Menu.lvldistance).transform.position;
        }
        print(PlayerPrefs.GetString("ulevelss") + "...levelpath" + levelpath);
        // Contains is a substring test, so a code inside an already listed one, e.g. 1234 inside
        // 351234, counts as already played.
        if (!PlayerPrefs.GetString("ulevelss").Contains(levelpath))
        {
            print("loadMyObjectsAfterSceneLoad saved levelcodes in local database=" + PlayerPrefs.GetString("ulevelss"));
            print(PlayerPrefs.GetString("ulevelss").Length + "    Length");
            // A list shorter than 2 characters counts as empty and gets no leading underscore: an
            // empty list becomes 352714, then 352714_118263.
            if (PlayerPrefs.GetString("ulevelss").Length < 2)
            {
                PlayerPrefs.SetString("ulevelss", PlayerPrefs.GetString("ulevelss") + levelpath);
            }
            else
            {
                PlayerPrefs.SetString("ulevelss", PlayerPrefs.GetString("ulevelss") + "_" + levelpath);
            }
            print(PlayerPrefs.GetString("ulevelss").Split('_').Length + " it was not here uname=" + NewLvlCompleteUsercreating.NameString);
            PlayerPrefs.SetInt(levelpath + "skyboxnumber", Menu.skyboxnumber);
        }
    }

    /// <summary>
    /// Clears the current objects and loads the level with code id, from PlayerPrefs when local is
    /// true and from the server otherwise.
    /// </summary>
    public void getLevelDataAt(string id, bool local)
    {
        // Offline only shows the network popup; the method carries on, so a local level still
        // loads and a remote one fails later in loadLevel.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            print("no internet connection Error..");
            iTween.MoveTo(errorPopup.gameObject, iTween.Hash("y", 0.27, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(neterrorokbtn.gameObject, iTween.Hash("y", 0.28, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            loadingscreen.gameObject.SetActive(false);
        }
        print("InterNet..?"+Application.internetReachability);
        // Destroys objects from the front until the list is empty, removing each entry so no
        // destroyed reference stays listed.
        while (MainView.allobjs.Count > 0)
        {
            Destroy(MainView.allobjs[0]);
            MainView.allobjs.RemoveAt(0);
        }
        levelpath = id;
        // A level read from the device is being edited; a downloaded one is played.
        prevCreated.lvledit = local;
        if (local)
        {
            Debug.Log("started loading Locallll level xml..." + levelpath + " data=" + PlayerPrefs.GetString(levelpath));
            XmlDocument xmlDoc = new XmlDocument();
            // Local text goes to LoadXml with no catch: a missing key returns an empty string,
            // which throws XmlException here.
            xmlDoc.LoadXml(PlayerPrefs.GetString(levelpath));
            parseLevelXMLAndCreateObjs(xmlDoc);
        }
        else
        {
            ShowLoading();
            Debug.Log("started loading Serverrrrr level xml....w8");
            StartCoroutine("loadLevel");
        }
    }

    private void ShowLoading()
    {
        loadingscreen.gameObject.SetActive(true);
        
    }

    private void HideLoading() {
        
        loadingscreen.gameObject.SetActive(false);
        
    }

    IEnumerator loadLevel() {
        // A code without .xml gets it appended, e.g. 352714 becomes xmls/352714.xml on the server.
        string xmlPath = "http://bribevia.example/stuntman3d/xmls/" + levelpath;
        if (!levelpath.Contains(".xml"))
        {
            xmlPath += ".xml";
        }
        WWW www = new WWW(xmlPath);
        Debug.Log("loading xmllll......  =" + xmlPath);
        yield return www;

        // Only XmlException is caught; a layout with no levels element or a non-numeric skyno
        // throws other exceptions that end the coroutine.
        if (www.error == null) {
            HideLoading();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                print(" www : " + www.text);
                xmlDoc.LoadXml(www.text);
                parseLevelXMLAndCreateObjs(xmlDoc);
                StartCoroutine(hitCountPlay(levelpath));
            }
            catch (XmlException)
            {
                // Malformed XML shows the invalid-code popup, which its OK button closes in
                // forerrorpop.
                iTween.MoveTo(invalidCodePopup.gameObject, iTween.Hash("y", 0.27, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
                iTween.MoveTo(codeerrorokbtn.gameObject, iTween.Hash("y", 0.28, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
                loadingscreen.gameObject.SetActive(false);
            }

        }

        else {


            // Any download error, including a missing file, shows the invalid-code popup rather
            // than the network one.
            print("Got an error in xml" + www.error);
            if (invalidCodePopup)
            {
                iTween.MoveTo(invalidCodePopup.gameObject, iTween.Hash("y", 0.27, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            }
            iTween.MoveTo(codeerrorokbtn.gameObject, iTween.Hash("y", 0.28, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            loadingscreen.gameObject.SetActive(false);
            
        }

    }

    // Parsing the xml text
    void parseLevelXMLAndCreateObjs(XmlDocument xmlDoc)
    {


        print("level loaded and skyno before==" + Menu.skyboxnumber);

        // Nodes are only stored here; objects created now would be destroyed by the scene load
        // below, so they are built in the new scene.
        allnodes = xmlDoc.GetElementsByTagName("el");
        XmlNodeList levelInfonodes = xmlDoc.GetElementsByTagName("levels");

            // skyno holds sky_distance, e.g. 2_5 gives skyboxnumber 2 and lvldistance 5; a missing
            // levels element or underscore throws.
            string[] info = levelInfonodes[0].Attributes.GetNamedItem("skyno").Value.Split('_');
            Menu.skyboxnumber = int.Parse(info[0]);
            Menu.lvldistance = int.Parse(info[1]);

        print("level loaded and skyno==" + Menu.skyboxnumber + " end distanceis=" + Menu.lvldistance);

        Debug.Log("found all objects in XMl= " + allnodes.Count);

        // loading.levelname is set before the Loading scene opens: LevelEditor when editing,
        // LEVEL_USERS when playing.
        if (prevCreated.lvledit)
        {
            print("rrr");
            loading.levelname = "LevelEditor";
            Application.LoadLevel("Loading");
        }
        else
        {
            loading.levelname = "LEVEL_USERS";
            Application.LoadLevel("Loading");
        }
    }
    
    /// <summary>
    /// Upload the specified uploadURL.
    /// </summary>
    /// <returns>The upload.</returns>
    /// <param name="uploadURL">Upload UR.</param>


    IEnumerator UploadData(string uploadURL)
        {
        // Multipart POST with an action field and the bytes as fileUpload named _FileName.xml;
        // bytes must already hold the layout.
        WWWForm postForm = new WWWForm();
        //Set post using method POST 
        postForm.AddField("action", "Upload Data");

        //Store the file
        postForm.AddBinaryData("fileUpload", bytes, _FileName + ".xml", "text/xml");
        WWW upload = new WWW(uploadURL, postForm);
        print("uploading time forxmll.....");

        yield return upload;

        if (upload.error == null)
        {
            Debug.Log(upload.text);

            // lastlevel always gets a leading underscore, unlike the other lists, e.g. an empty
            // value becomes _352714.
            PlayerPrefs.SetString("lastlevel", PlayerPrefs.GetString("lastlevel") + "_" + _FileName);
            MainView.mee.checkLevels();
            print("xml saving done in server" + _FileName);
            StartCoroutine(storeToServer(_FileName));

        }

        else
        {print("net error");
            iTween.MoveTo(errorPopup.gameObject, iTween.Hash("y", 0.27, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(neterrorokbtn.gameObject, iTween.Hash("y", 0.28, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            loadingscreen.gameObject.SetActive(false);
            Debug.Log("Error during upload: " + upload.error);
            localSaveFun();
        }

    }

    IEnumerator storeToServer(string levelname) {

        // Spaces are removed from the player name, and the name and lowercased level code are
        // URL-escaped; emailid is a fixed value.
        string gooduname = NewLvlCompleteUsercreating.NameString.Replace(" ", string.Empty);
        gooduname = gooduname.Replace(" ", string.Empty);
        gooduname = gooduname.Replace(" ", string.Empty);
         string temp = storeServerLink + "uname=" + WWW.EscapeURL(gooduname) + "&levelname=" + WWW.EscapeURL(levelname.ToLower()) + "&emailid=temail";
    
        print("balatm storeToServer link =" + temp);

        WWW storetoserverwww = new WWW(temp);
        print("loding time for server store....");
        yield return storetoserverwww;
        // Success needs the body to be exactly success; any other text, e.g. with a trailing
        // newline, takes the error branch.
        if (storetoserverwww.error == null && storetoserverwww.text=="success")
        {		iTween.FadeTo(GameObject.Find("PUBLISHLOADINGa_lvl"), iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));
       
        NewLvlCompleteUsercreating.mee.publishit = false;
        // Moves the end-screen buttons below the view, then brings in the publish popup with the
        // level code and the share and create buttons.
        iTween.MoveTo(GameObject.Find("Fba_lvl"), iTween.Hash("x", 0.38, "y",-1.05, "time", 0.5, "delay", 0.5,"easetype",iTween.EaseType.easeInExpo));
        iTween.MoveTo(GameObject.Find("terms1a_lvl"), iTween.Hash("x", 0.28, "y", -1.22, "time", 0.5, "delay", 0.6, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(GameObject.Find("Replaya_lvl"), iTween.Hash("x", 0.79, "y",-1.41, "time", 0.5, "delay", 0.7, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(GameObject.Find("Moregamesa_lvl"), iTween.Hash("x", 0.80, "y", -1.22, "time", 0.5, "delay", 0.8, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(GameObject.Find("Selecta_lvl"), iTween.Hash("y", -1.41, "time", 0.5, "delay", 0.6, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(NewLvlCompleteUsercreating.publishpopup.gameObject, iTween.Hash("y", 0.4, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(NewLvlCompleteUsercreating.publishtext.gameObject, iTween.Hash("y",0.54, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            NewLvlCompleteUsercreating.publishtext.text = levelname;
        iTween.MoveTo(GameObject.Find("Sharea_lvl"), iTween.Hash("y", 0.22, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutExpo));
       
        iTween.MoveTo(GameObject.Find("twittera_lvl"), iTween.Hash("y", 0.23, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(GameObject.Find("craeteNewa_lvl"), iTween.Hash("y", 0.09, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeOutExpo));

            // A code seen for the first time is added to createulevels with its skybox, distance
            // and creator name, as localSaveFun does.
            if (!PlayerPrefs.GetString("createulevels").Contains(levelname))
            {
                print("saved level in local database=" + PlayerPrefs.GetString("createulevels"));
                if (PlayerPrefs.GetString("createulevels").Length < 2)
                {
                    PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + levelname);
                }
                else
                {
                    PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + "_" + levelname);
                }
                PlayerPrefs.SetInt(levelname + "skyboxnumber", Menu.skyboxnumber);
                PlayerPrefs.SetInt(levelname + "lvldistance", Menu.lvldistance);
                PlayerPrefs.SetString(levelname + "uname", NewLvlCompleteUsercreating.NameString);
            }
            PlayerPrefs.SetString(levelname + "ispublished", "true");
            print("mirono allcreatedlevels stored=" + PlayerPrefs.GetString("createulevels") + " ispublished data=" + levelname + "ispublished");
            print("storeToServer success...");

        }
        else {
            // Fba_lvl is faded out here; the network popup's OK button fades it back in while in
            // LevelEditor.
            Debug.Log("Error during submit to database: " + storetoserverwww.error);
            
            iTween.FadeTo(GameObject.Find("PUBLISHLOADINGa_lvl"), iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));
            iTween.FadeTo(GameObject.Find("Fba_lvl"), iTween.Hash("alpha", 0, "time", 0.5, "delay", 0));
            iTween.MoveTo(errorPopup.gameObject, iTween.Hash("y", 0.35, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(neterrorokbtn.gameObject, iTween.Hash("y", 0.36, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            loadingscreen.gameObject.SetActive(false);
            // The layout is kept on the device, and a newly listed entry is marked unpublished.
            localSaveFun();
        }
        


    }

    private byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        Byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }

    /// <summary>
    /// Saves the current layout under its existing name when editing, or under a new random code
    /// otherwise, locally or by upload.
    /// </summary>
    public void saveToServer(bool local)
    {
      
        if(Application.loadedLevelName!="LevelEditor"){
            
           print ("you are not into LevelEditor saveToServer Not Works.."); return;
        }
		
		
		 // Offline only shows the popup and carries on; the upload then fails and UploadData saves
		 // locally instead.
		 if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            print("no internet connection Error..");
            iTween.MoveTo(errorPopup.gameObject, iTween.Hash("y", 0.4992768, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(neterrorokbtn.gameObject, iTween.Hash("y", 0.5115047, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
           
        }
		
        XmlizedString = getallobj_str();
        // Once localSaveFun has run, lvledit is true and overwriteLevelName holds the code, so
        // later saves overwrite it.
        if (prevCreated.lvledit == true)
        {
            _FileName = prevCreated.overwriteLevelName;
            print("Same file saving Overwrite...");
        }
        else
        {
            _FileName = randomIDGenerator();
            print("New file saving..." + _FileName);


        }
        if (local)
        {
            localSaveFun();
        }
        else
        {
            bytes = StringToUTF8ByteArray(XmlizedString);

            StartCoroutine(UploadData("http://bribevia.example/stuntman3d/uploadxml.php"));
        }
    }
    void localSaveFun()
    {
        // The XML goes under the code itself, the key that getLevelDataAt reads when local is
        // true.
        PlayerPrefs.SetString(_FileName, XmlizedString);
        // Metadata is written only on a code's first save; later saves replace only the XML.
        if (!PlayerPrefs.GetString("createulevels").Contains(_FileName))
        {
            print("saved prev level in local database=" + PlayerPrefs.GetString("createulevels"));
            if (PlayerPrefs.GetString("createulevels").Length < 2)
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + _FileName);
            }
            else
            {
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + "_" + _FileName);
            }

            PlayerPrefs.SetInt(_FileName + "skyboxnumber", Menu.skyboxnumber);
            PlayerPrefs.SetInt(_FileName + "lvldistance", Menu.lvldistance);
            PlayerPrefs.SetString(_FileName + "ispublished", "false");
            
            PlayerPrefs.SetString(_FileName + "uname", NewLvlCompleteUsercreating.NameString);
            // Marks this code as the level being edited, which saveToServer uses to overwrite it
            // next time.
            prevCreated.overwriteLevelName = _FileName;
            prevCreated.lvledit = true;// this is very Important for other replay controls..
        }
        print("saved to local =" + PlayerPrefs.GetString("createulevels") + " " + _FileName + "uname=" + PlayerPrefs.GetString(_FileName + "uname"));
    }

    string randomIDGenerator()
    {
        // Six random bytes give six digits from 1 to 8 via 1 + b % 8, e.g. bytes 7, 200 and 15
        // give 8, 1 and 8, allowing 262,144 codes.
        byte[] randomBytes = new byte[6];
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            rng.GetBytes(randomBytes);
        }
        StringBuilder id = new StringBuilder(randomBytes.Length);
        foreach (byte b in randomBytes)
        {
            id.Append((1 + b % 8).ToString());
        }
        return id.ToString();
    }

    // The String which we are good to save..
    private string getallobj_str() {
        // Writes the same layout parseLevelXMLAndCreateObjs reads: skyno as "sky_distance" and one
        // el per object. Values go in unescaped and with the current culture's number format.
        string fullxml = "<levels skyno='" + Menu.skyboxnumber + "_" + Menu.lvldistance + "'>";
        
        print("getAllObjs=" + MainView.allobjs + "_" + MainView.allobjs.Count);
        foreach (GameObject obj in MainView.allobjs) {
            if(obj){
            // Numbers use the invariant culture, so decimals are written with a dot, e.g. <el
            // name='Box' xx='12.5' yy='-3' rotz='90' />.
            fullxml += "<el name='" + obj.name + "' xx='" + obj.transform.position.x.ToString(CultureInfo.InvariantCulture) + "' yy='" + obj.transform.position.y.ToString(CultureInfo.InvariantCulture) + "' rotz='" + obj.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + "' />";
          
                }
        }
        fullxml += "</levels>";
        Debug.Log("Saving XML=" + fullxml);

        return fullxml;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            forerrorpop(Input.mousePosition);
        }
        if (dialychallenge == true)
        {   dialychallenge = false;
            sec = 60;
            min = 59;
            hou = 23;
        }
        if (startime)
        {
            sec -= Time.deltaTime;
            // Each time seconds reach zero with minutes left, a minute is taken and seconds wrap
            // by 60.
            if (sec <= 0 && min != 0)
            {
                sec += 60;
                min = min - 1;

            }
            // When minutes reach zero an hour is taken and minutes refill to 60, the last hour's too;
            // once no hour is left the hour stays at 0 and only seconds run down.
            if (min == 0)
            {
                hou = hou - 1;
                if (hou < 0)
                {
                    hou = 0;
                }
                else
                {
                    min = 60;
                }

            }
            // No zero padding: 23 h, 5 min and 7.9 s shows as 23:5:7.
            timedis = hou + ":" + min + ":" + Mathf.Floor(sec);
            displaytimer.text = timedis;
        }
        // startime follows sec each frame, so refilling sec restarts the countdown whatever set
        // startime.
        if (sec <= 0)
        {
            startime = false;
        }
        else
        {
            startime = true;
        }
    }
    /// <summary>
    /// The click position, in screen pixels, is tested against each button's screen rect; every
    /// matching button acts, not only the first.
    /// </summary>
    void forerrorpop(Vector2 poss)
    {
        
        if (codeerrorokbtn.guiTexture.GetScreenRect().Contains(poss))
        {
            loadingscreen.gameObject.SetActive(false);
            iTween.MoveTo(invalidCodePopup.gameObject, iTween.Hash("y", -0.5, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
            iTween.MoveTo(codeerrorokbtn.gameObject, iTween.Hash("y", -0.5, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
        }

        // The update button opens the game's store page and leaves the popup in place.
        if (updateBtn.guiTexture.GetScreenRect().Contains(poss))
        {


              Application.OpenURL("market://details?id=com.calvivia.stuntman3d");
        }
        // Closing undoes getCurrentVerion's runWithOutStop = false and loads Menu after one
        // second, giving the slide-out time to run.
        if (CloseBtn.guiTexture.GetScreenRect().Contains(poss)) {

            Premenu.runWithOutStop = true;
            iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", -0.45, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
            iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", -0.48, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
            iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", -0.65, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
            Invoke("gomenuf", 1);

        }
         // In LevelEditor the OK button also clears publishit and savedtoServer on
         // NewLvlCompleteUsercreating.mee and fades Fba_lvl back in.
         if (neterrorokbtn.guiTexture.GetScreenRect().Contains(poss))
         {
           
			loadingscreen.gameObject.SetActive(false);
            iTween.MoveTo(errorPopup.gameObject, iTween.Hash("y", -0.5, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
            iTween.MoveTo(neterrorokbtn.gameObject, iTween.Hash("y", -0.5, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
            if (Application.loadedLevelName == "LevelEditor")
            {
                NewLvlCompleteUsercreating.mee.publishit = false;
                NewLvlCompleteUsercreating.mee.savedtoServer = false;
                iTween.FadeTo(GameObject.Find("Fba_lvl"), iTween.Hash("alpha", 1, "time", 0.5, "delay", 0));

            }
        }
    }
    void gomenuf() {



        Application.LoadLevel("Menu");
    }

     /// <summary>
     /// Blocking GET that returns up to the first 80 characters of a 2xx body, or an empty string
     /// on other statuses or any exception inside the try.
     /// </summary>
     public string GetHtmlFromUri(string resource)
    {
        string html = String.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We will read data via the response stream
                        char[] cs = new char[80];
                         // One Read fills up to 80 characters and all 80 are appended, so a
                         // shorter body is followed by '\0' characters.
                         reader.Read(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            html +=ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }
    IEnumerator hitCountPlay(string lvl) {
        if(lvl.Contains(".xml")){
            lvl=lvl.Split('.')[0];
        }
		
        WWW www = new WWW(countPlayedURL+WWW.EscapeURL(lvl));
        Debug.Log("play count incrementor"+lvl);
        yield return www;



        if (www.error == null)
        {
              print("added play count +++");
        }
         

    }
	
	   /// <summary>
	   /// Only the name and link entries reach shareFBMessenger: the text My Level code: and the
	   /// code, then a space and the link.
	   /// </summary>
	   public static void shareMyLevelCode(string levelcodee)
    {
      
          Dictionary<string, object> data = new Dictionary<string, object>
        {
            { "link","http://bribevia.example/apps/moregames/share.php?game_id=com.calvivia.stuntman3d"},
            { "name", "My Level code: "+levelcodee},
            { "picture","http://bribevia.example/apps/moregames/images/2697stuntman3d.jpg"},
            { "caption", "Stunt Man 3D -New Bike Racing Game" },
            { "description", "Can you Play my created level in stuntman 3D -New Bike Racing Game" }
        };
        gameConfigs.mee.shareFBMessenger(data["name"] + " " + data["link"]);

    }

    /// <summary>
    /// Runs once from Start; network errors are ignored, and a reply that is not an integer makes
    /// int.Parse throw and ends the coroutine.
    /// </summary>
    IEnumerator getCurrentVerion() {
        WWW www = new WWW(versioncheckurl);
        Debug.Log("mirono getting versionr");
        yield return www;

        if (www.error == null)
        {
            // Any difference, older or newer, shows the update popup and sets
            // Premenu.runWithOutStop false until Close resets it.
            if (int.Parse(mycurrentVerion) != int.Parse(www.text))
            {
                print("mirono got current version=" + www.text + "!==?? myveriosn=" + mycurrentVerion);
                Premenu.runWithOutStop = false;
                iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", 0.62, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
                iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", 0.66, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
                iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", 0.8, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
            }
            

        }
    }
}
