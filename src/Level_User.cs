/*
 * Declares a Unity component that holds only state: private popup, texture and timing fields, plus
 * public statics (Isdailychallenge, which starts true, publishpopup, publishtext, i, count,
 * Finalminutes, Finalseconds) that other scripts can read or set without an instance.
 */
using UnityEngine;

public class Level_User : MonoBehaviour {

	bool nowclick;
	public static bool Isdailychallenge = true;
	Font Textfont;
	float timebonus;	
	float cashtoassign;
	public static GameObject publishpopup;
	public static GUIText publishtext;
	
    GameObject publishpopUp;
    GameObject succespopup;
    GameObject Confirmpopup;
	
	float w;
	float h;
	Texture2D Quit;
	Texture2D Publish;
	Texture2D NewlevelscoreGui;
	Texture2D Editlevel;
	public static int i;
	public static int count;
	public static float Finalminutes;
	public static float Finalseconds;
	float Minutes;
	float Seconds;
	
	
  

	void Start () 
	{   
	}
	

	
    void adddelay() {
		  
	} 
	
	
	void Now () 
	{
		
	}
	
	
}
