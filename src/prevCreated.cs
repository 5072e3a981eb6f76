using UnityEngine;

public class prevCreated : MonoBehaviour {



	public GameObject playBtn;
	public GUITexture createlvlGui;
	public static string overwriteLevelName = string.Empty;

	public GameObject editlvl;
	public GameObject published;
	public GameObject sharebtn;

	public string levelName = string.Empty;
	public string NameStringUname = "users";
	public static bool lvledit;

	public GUIText createdlvlcode;
	public GUIText createdlvlcodetitle;

	// Use this for initialization
	void Start () {
	
		createdlvlcodetitle.fontSize = Screen.width/65;
		createdlvlcode.fontSize = Screen.width/55;


		createdlvlcode.text = levelName;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);
		}
	}

	/// <summary>
	/// Play and share show only on a published level and edit only on one that is not, so one tap
	/// cannot both play and edit the same level.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		if(playBtn.guiTexture.GetScreenRect().Contains(pos) && playBtn.activeInHierarchy){
		print("playlevel"+levelName);
		LevelParser.mee.getLevelDataAt(levelName,false);
		Menu.InCrateLvl = false;
		
		Menu.InDownloadLvl	= false;
		}

		if(editlvl.guiTexture.GetScreenRect().Contains(pos) && editlvl.activeInHierarchy){
			Menu.InCrateLvl = false;
			
			Menu.InDownloadLvl	= false;
			// Stored before loading so the editor saves back over this level.
			overwriteLevelName = levelName;
			lvledit = true;

			// Sets the owner name the editor uses, before the level data is requested.
			NewLvlCompleteUsercreating.NameString	= NameStringUname  ;
			print("editlvl previous created="+levelName + " uname="+NewLvlCompleteUsercreating.NameString);
			LevelParser.mee.getLevelDataAt(levelName,true);
		}

		
		if(sharebtn.guiTexture.GetScreenRect().Contains(pos) && sharebtn.activeInHierarchy){
			print ("mirono sharing levelname="+levelName);
			LevelParser.shareMyLevelCode(levelName);
		}
	}

}
