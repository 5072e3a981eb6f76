/*
 * Handles the buttons on a built-in level's results screen: Next and Home go to the menu, Replay
 * reloads the numbered level scene, and Create new opens the menu in create mode. Clicks count
 * only after Now has set nowclick.
 */
using UnityEngine;

public class NormalLevelcomplete : MonoBehaviour {
	
	private bool nowclick;
	private Font Textfont;
	private float timebonus;
	private float cashtoassign;
	private static GameObject publishpopup;
	private static GUIText publishtext;
	
	private GameObject publishpopUp;
	private GameObject succespopup;
	private GameObject Confirmpopup;
	private float w;
	private float h;
	
	private Texture2D Quit;
	private Texture2D Publish;
	private Texture2D NewlevelscoreGui;
	private Texture2D Editlevel;
	private static int i;
	
	private bool TermsAccepted;
	private GameObject publishBtn;
	private GameObject pclosingBtn;
	private GameObject destination;
	private bool savedtoServer;
	private bool publishit;
	
	private static string NameString = string.Empty;
	private static string EmailString = string.Empty;
	
	void Start () {
		Invoke ("Now", 1f);
	}

	void adddelay () {
	}

	void Now () {
		nowclick = true;
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0) && nowclick) {
			clickcontrol (Input.mousePosition);
		}
	}
	
	void clickcontrol (Vector2 pos) {
		// Sets islevelcomplete before leaving, so the menu is told a level was finished.
		if (GameObject.Find ("Next").guiTexture.GetScreenRect ().Contains (pos)) {
			Menu.islevelcomplete = true;
			Application.LoadLevel ("Menu");
		}
		if (GameObject.Find ("Home").guiTexture.GetScreenRect ().Contains (pos)) {
			Application.LoadLevel ("Menu");
		}
		
		// The scene name is built from the level number, so level 3 loads "LEVEL3"; isreset is set
		// first so the run starts over.
		if (GameObject.Find ("Replay").guiTexture.GetScreenRect ().Contains (pos)) {
			Leveltarget.isreset = true;
			Application.LoadLevel ("LEVEL"+Menu.Levelnumber);
		}
		
		if (GameObject.Find ("Createnew").guiTexture.GetScreenRect ().Contains (pos)) {
			
			Application.LoadLevel ("Menu");
			Menu.Iscreatenew = true;
			
			// Writes the shared static on the other results class.
			NewLvlCompleteUsercreating.prevScene = "NormalLevelCompleted";
		}
	}
	
	void OnGUI() {
	}
}
