/*
 * Declares a Unity component whose fields are all private: TermsAccepted starts true while
 * savedtoServer, hidebutton and publishit start false, and its static popup, text, counter and
 * final-time fields are shared by every instance of this class but unreachable from other classes.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {

	bool nowclick;
	private bool TermsAccepted = true;
	private static GameObject publishpopup = null;
	Font Textfont;
	float timebonus;	
	float cashtoassign;
	static GUIText publishtext;
    GameObject Confirmationpopup;
    GameObject succespopup;
    GameObject Confirmpopup;
	
	float w;
	float h;
	Texture2D Quit;
	Texture2D Publish;
	Texture2D NewlevelscoreGui;
	Texture2D Editlevel;
	static int i;
	static int Publishcount;
	static float Finalminutes;
	static float Finalseconds;
	float Minutes;
	float Seconds;
	
	
	GameObject publishBtn;
	GameObject pclosingBtn;
	
	GameObject destination;
	bool savedtoServer=false;
	
	
	void Start () 
	{    
		
	}
	
	bool hidebutton =false;
	bool publishit=false;
	void adddelay() {
		
	} 
	
	
	void Update() {
	}
	
	void clickcontrol(Vector2 pos){
	}
	
	void OnGUI() {
	}
	
	
	void Leveleditretry(){
	}
	
	void Leveleditreplay(){
	}
}
