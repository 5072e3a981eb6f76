/*
 * Shows one row of the user-level list: level code, author name and play count, with a play button
 * that plays the level. TimeMsg fills the texts from an LVO record, and Start scales the fonts to
 * the screen width.
 */
using System.Xml.XPath;
using P31;

public class Tile : UnityEngine.MonoBehaviour
{
	
	
	public static UnityEngine.GUIText srnumber;
	public UnityEngine.GUIText srNoTxt;
	public UnityEngine.GUIText levelName;
	public UnityEngine.GUIText playerName;
	public UnityEngine.GUIText playedCount;
	public UnityEngine.GUITexture playBtn;
	public UnityEngine.GUITexture[] allStars;


	private string levelNameString = string.Empty;

	// Use this for initialization
	void Start()
	{
	    // Integer division, so on an 800-pixel-wide screen the small texts get size 16 and the
	    // level name gets 26.
	    playerName.fontSize = UnityEngine.Screen.width / 50;
	    levelName.fontSize = UnityEngine.Screen.width / 30;
	    playedCount.fontSize = UnityEngine.Screen.width / 50;
	    srNoTxt.fontSize = UnityEngine.Screen.width / 50;
	}

	// Update is called once per frame
	void Update()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0)) {

			clickcontrol (UnityEngine.Input.mousePosition);
		}
	}

	void clickcontrol(UnityEngine.Vector2 pos)
	{
		// HitTest is given the live mouse position, not the pos argument, so only a click inside
		// the play button's screen rectangle plays the level.
		if (playBtn.guiTexture.HitTest (UnityEngine.Input.mousePosition)) {

			print ("playlevel"+levelName.text);
			LevelParser.mee.getLevelDataAt (levelNameString, false);
			
		}
	}

	/// <summary>
	/// levelNameString keeps the bare name, while the label text carries the "LEVEL CODE: " prefix.
	/// </summary>
	public void TimeMsg(LVO voo)
	{
		levelName.text = "LEVEL CODE: " + voo.levelname;
		levelNameString = voo.levelname;

		playerName.text =  voo.uname;
		playedCount.text = "Plays: " + voo.played.ToString ();

		allstarsHide ();

	}


	void allstarsHide()
	{

		for(int i=0;i < allStars.Length;i++)
		{

		}

	}



}
