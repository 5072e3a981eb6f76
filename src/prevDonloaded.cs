/*
 * One entry for a downloaded level: a press inside its play button clears both menu flags and
 * loads that level by name for play.
 */
using UnityEngine;

public class prevDonloaded : MonoBehaviour {



	public GameObject playBtn;
	public GUITexture myLvlGui;
	public GUIText downloadlvlcodetext;
	public GUIText downlocodetitle;
	bool playactive;
	public string levelName = string.Empty;

	// Use this for initialization
	void Start ()
	{
		playactive = true;
		// Integer division sizes text to the screen, e.g. 900 px wide gives 900/45 = 20.
		downloadlvlcodetext.fontSize = Screen.width/45;
		downlocodetitle.fontSize = Screen.width/55;
		downloadlvlcodetext.text = levelName;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);
		}
		
	}

	void clickcontrol(Vector2 pos)
	{

		if(playBtn.guiTexture.GetScreenRect().Contains(pos) && playactive){
			Menu.InCrateLvl = false;
			
			Menu.InDownloadLvl	= false;
			print("playlevel"+levelName);
			LevelParser.mee.getLevelDataAt(levelName,false);
			// Clearing this makes later presses on this entry do nothing.
			playactive = false;
		}

	}
}
