/*
 * Runs the main menu's intro: the camera flies along the iTween path named CamPath for five
 * seconds while facing _target every frame. When the flight ends, or the player taps or clicks,
 * OnCompleteTween slides the title and menu objects into place and starts the blinking
 * sound-effects object. PlayClicked fades the camera out, slides the menu away and loads
 * ThemeSelection half a second later. Start also switches the music by messaging the object named
 * AudioSource and applies the stored volume.
 */
using UnityEngine;

public class MenuCameraMove : MonoBehaviour {
	
	//Reference to the path the camera will follow
	public Transform _path;
	public bool lookAtPlayer;
	public bool forMobile;
	//Reference for the camera to look at
	public Transform _target;
	
	//reference for the trainName gameObject to changed its Y position
	public GameObject _title;
	public GameObject _title3D;
	
	//reference for changing the Y position
	public GameObject _play;
	public GameObject _setting;
	public GameObject _Demo;
	public GameObject _moreGames;
	public GameObject _character;
	public GameObject _bikes;
	
	float _insertX;
	
	float _insertY;
	
	public GameObject _soundEffects;
	
	static string clickedGUI;
	
	public AudioClip _menuSound;
	
	void Start () {
		
		// ChangeSound is delivered by name through SendMessage, so the scene needs an object named
		// AudioSource with a method of that name.
		GameObject.Find("AudioSource").SendMessage("ChangeSound", _menuSound);
		lookAtPlayer = true;
		
		//start moving the camera, and define the time
		iTween.MoveTo(this.gameObject,iTween.Hash("path",iTweenPath.GetPath("CamPath") ,"time",5,"easeType",iTween.EaseType.linear,"oncomplete","OnCompleteTween"));	
		
		StaticVariables.menuLoaded = true;
		
		AudioListener.volume = StaticVariables.volume;
		// Forces touch input, so the mouse branch in Update runs only if forMobile is set false
		// after Start.
		forMobile= true;
	}
	
	void OnCompleteTween()
	{
		
		
			// Each element slides for 0.6 seconds, with delays from 0 to 0.9, so they arrive one
			// after another; the last one, _moreGames, lands at 1.5 seconds.
			iTween.MoveTo(_title,iTween.Hash("y",0.42f,"time",0.6,"delay",0,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(_title3D,iTween.Hash("y",0.38f,"time",0.6,"delay",0.3f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(_play,iTween.Hash("y",0.2f,"time",0.6,"delay",0.4,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(_character,iTween.Hash("y",0.045F,"time",0.6,"delay",0.6,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(_bikes,iTween.Hash("y",0.045F,"time",0.6,"delay",0.7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(_setting,iTween.Hash("y",0.045f,"time",0.6,"delay",0.8,"easetype",iTween.EaseType.linear));
		
			iTween.MoveTo(_moreGames,iTween.Hash("y",0.045f,"time",0.6,"delay",0.9,"easetype",iTween.EaseType.linear));
		
		_soundEffects.SetActive(true);
		
		// After and After1 call each other forever, switching the effects object off for 1 second
		// in every 6; a chain from an earlier call is cancelled first, so only one runs.
		CancelInvoke("After");
		CancelInvoke("After1");
		Invoke("After",5f);
	}
	
	void After()
	{
		_soundEffects.SetActive(false);
		
		Invoke("After1",1f);
	}
	
	void After1()
	{
		_soundEffects.SetActive(true);
		
		
		Invoke("After",5f);
	}
	
	void Update () {
		this.transform.LookAt(_target.position);
		
		if(forMobile)
		{
			Touch[] touches = Input.touches;
			for(int i=0; i<touches.Length ; ++i)
			{
				if(touches[i].phase == TouchPhase.Began)
				{
					// Skips the flight by stopping the tween and snapping the camera to the third
					// point of CamPath; every new touch repeats this and restarts the menu
					// slide-in.
					iTween.Stop(this.gameObject);
					transform.position = iTweenPath.GetPath("CamPath")[2];
					
					OnCompleteTween();	
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				iTween.Stop(this.gameObject);
				transform.position = iTweenPath.GetPath("CamPath")[2];
				
				OnCompleteTween();
			}
			
			}
	}
	
	
	public void PlayClicked()
	{
		

		iTween.CameraFadeAdd();
		// An amount of 1 fades the overlay added above to fully opaque.
		iTween.CameraFadeTo(iTween.Hash("amount",1));  
					
		
			iTween.MoveTo(_title,iTween.Hash("y",1.42f,"time",1));
			iTween.MoveTo(_title3D,iTween.Hash("y",2.38f,"time",1,"easetype",iTween.EaseType.linear));
						iTween.MoveTo(_play,iTween.Hash("x",-0.775f,"time",1,"easetype",iTween.EaseType.linear));
			
			iTween.MoveTo(_setting,iTween.Hash("y",-0.48f,"time",1,"easetype",iTween.EaseType.linear));
			
			iTween.MoveTo(_moreGames,iTween.Hash("y",-0.48f,"time",1,"easetype",iTween.EaseType.linear));

		
			iTween.MoveTo(_character,iTween.Hash("y",-0.48f,"time",1,"easetype",iTween.EaseType.linear));
		
			iTween.MoveTo(_bikes,iTween.Hash("y",-0.48F,"time",1,"easetype",iTween.EaseType.linear));
			
			// The scene loads after 0.5 seconds, before the one-second slides above finish.
			Invoke("ThemeSelection",0.5f);
	}

	void ThemeSelection()
	{
		
		Application.LoadLevel("ThemeSelection");
		
	}

}
