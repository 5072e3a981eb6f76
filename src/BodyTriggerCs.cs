/*
 * Decides from this object's trigger contacts whether the level is complete, finished or crashed,
 * and three seconds after completion shows the matching screen. Static flags carry the outcome to
 * other scripts, and Start clears Islevelcompleted, finish and EditorlevelComplete. Reaching
 * LevelComplete_End in any scene but LEVEL_USERS leads to the level-complete panel, or to the
 * tutorial-complete images in tutorial mode. In LEVEL_USERS, daily mode loads Userlevelcomplete
 * and otherwise the downloaded-level panel opens.
 */
using System;
using UnityEngine;

public class BodyTriggerCs : MonoBehaviour
{
	public static bool finish;
	
	private bool nextLevel;

	public static bool UserCreatedLevelComple;
	public static bool Islevelcompleted;
	GameObject coinEffectObject;

	public static bool EditorlevelComplete=false;
	private void Start()
	{
		Islevelcompleted = false;
		finish = false;
		EditorlevelComplete = false;
		coinEffectObject=GameObject.Find ("coinParticlesEffect");
	}

	private void OnTriggerEnter( Collider obj)
	{
		if(obj.name=="LevelComplete_End")
		{
			Islevelcompleted=true;
			if(Application.loadedLevelName!="LEVEL_USERS")
			{
				print ("LevelCompleted");
				EditorlevelComplete=true;
			// Invoke finds the method by name, so renaming Levelcomplete silently stops it
			// running.
			Invoke ("Levelcomplete", 3.0f);
			}
			else
			{
			UserCreatedLevelComple = true;
				if(Menu.Isdialymode)
				{
					Invoke ("Dailymodecompleted", 3.0f);
				}
				else
				{
				Invoke ("Downloadedlevel", 3.0f);
				}
			}
		}
		if (obj.gameObject.tag == "Finish" && Motorcycle_Controller.crash == false) {
			finish = true;
			Motorcycle_Controller.isControllable=false;
		}
		else if (Motorcycle_Controller.crash == false &&EditorlevelComplete==false) {
			// Once crash or EditorlevelComplete is set, no crash is recorded; otherwise any
			// trigger outside these names and tags crashes and adds one to Leveltarget.count.
			if (obj.gameObject.tag != "Coin" && obj.name != "Head001" && obj.name != "Spine003" && obj.name != "LeftArm001" && obj.name != "Savepoint1" && obj.name != "RightArm001" && obj.tag != "Inventory"&&obj.tag!="Savepoint1") {
				Motorcycle_Controller.crash = true;
				Leveltarget.count++;
				print ("Now Crash :: "+obj.name);
		}
		}
	}

	private void Levelcomplete()
	{
		if(TutorialCheck.inTutorialMoode==false)
		{
		// The engine runs the panel's Start when it is first enabled; after a replay Start is called
		// directly, because Unity runs Start only once per component.
		MainView.mee.NewlevelCompletesetup.SetActive(true);
		foreach(Transform tchild in MainView.mee.NewlevelCompletesetup.transform)
		{
			tchild.guiTexture.enabled=true;
		}
				MainView.mee.NewlevelCompletesetup.GetComponent<NewLvlCompleteUsercreating>().enabled=true;
				if(NewLvlCompleteUsercreating.mee==MainView.mee.NewlevelCompletesetup.GetComponent<NewLvlCompleteUsercreating>())
				MainView.mee.NewlevelCompletesetup.GetComponent<NewLvlCompleteUsercreating>().Start();
		foreach(Transform tchild in GameObject.Find("Controls").transform)
		{
			tchild.guiTexture.enabled=false;
		}
		}
		else
		{
			print("tut completed");
			// The tutorial images slide in after 0.5 seconds; the y values are GUITexture viewport
			// fractions.
			iTween.MoveTo(GameObject.Find("tutorcompleteimage").gameObject,iTween.Hash("y",0.352613,"time",1,"delay",0.5,"easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("createlvlyes").gameObject,iTween.Hash("y",0.3629876,"time",1,"delay",0.5,"easetype","easeOutExpo"));
			iTween.FadeTo(GameObject.Find("createAlpha").gameObject,iTween.Hash("alpha",0.3,"time",1,"delay",0.5,"easetype","easeOutExpo"));
		
		}
	}

	private void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);
		}
	}
	/// <summary>
	/// In TutorialScene, a click inside createlvlyes clears the tutorial and test flags and opens
	/// the loading scene for LevelEditor.
	/// </summary>
	private void clickcontrol(Vector2 pos)
	{
		if(Application.loadedLevelName=="TutorialScene")
			{
				if(GameObject.Find ("createlvlyes"))
				{
				if(GameObject.Find ("createlvlyes").guiTexture.GetScreenRect().Contains(pos))
				{
				TutorialCheck.inTutorialMoode=false ;
				MainView.nowinTestMode = false;
				BodyTriggerCs.EditorlevelComplete=false;
					loading.levelname="LevelEditor";
				Application.LoadLevel("Loading");
				}
				}
			}

	}

	private void Dailymodecompleted()
	{
				Level_User.Isdailychallenge = true;
				Application.LoadLevel("Userlevelcomplete");
	}
	private void Downloadedlevel()
	{
		print ("existing complete");
		Crashsetup.mee.NewlevelCompletesetup.SetActive(true);
				Crashsetup.mee.NewlevelCompletesetup.GetComponent<NewLvlCompleteUsercreating>().enabled=true;
		// The follow camera is stopped and parked at the origin behind the panel.
		GameObject.Find ("Main Camera").GetComponent<SmoothFollowCs>().enabled=false;
		GameObject.Find ("Main Camera").transform.position=Vector3.zero;
		foreach(Transform tchild in GameObject.Find ("Controls").transform)
		{
			tchild.guiTexture.enabled=false;
		}
	}
}
