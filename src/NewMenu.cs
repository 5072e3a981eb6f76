/*
 * Starts the menu music, marks the menu as loaded, applies the stored volume and runs the
 * gameConfigs actions for the menu page; PlayClicked loads ThemeSelection directly.
 */
using UnityEngine;

public class NewMenu : MonoBehaviour {

	public AudioClip _menuSound;

	void Start () {
		
		GameObject.Find("AudioSource").SendMessage("ChangeSound", _menuSound);
		
		
		StaticVariables.menuLoaded = true;
		
		AudioListener.volume = StaticVariables.volume;
		
		gameConfigs.mee.runActions(gameConfigs.MENU_page);
		
		print("calling add in MENU");
	}

	void Update () {
		
	}
	
	public void PlayClicked()
	{
		Application.LoadLevel("ThemeSelection");
		
	}

}
