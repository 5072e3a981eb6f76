/*
 * Prepares a level by setting the skybox and loading the level objects. It then finds the lowest
 * default-layer object below y -6 and moves the Crash trigger 30 units beneath it. Update turns a
 * crash flag into the failure screen, and resetBikea respawns the bike.
 */
using System.Collections;
using UnityEngine;

public class Crashsetup : MonoBehaviour {
	
	GameObject[] objects;
	float[] temp1;
	
	int i;
	GameObject originalBike;
	GameObject dummyBike;
	public GameObject NewlevelCompletesetup;
	
	public static Crashsetup mee;
	
	/// <summary>
	/// Starts at 0, so with no object below -6 the trigger lands at y -30, while a lowest point of
	/// -12 puts it at -42.
	/// </summary>
	float Lowestvaluey=0;
	
	void Start () {
		
		mee = this;
		RenderSettings.skybox=LevelParser.mee.skybox[Menu.skyboxnumber];
		print("Level_User Menu.skyboxnumber"+Menu.skyboxnumber);
		
		LevelParser.loadMyObjectsAfterSceneLoad();
		
		objects= FindObjectsOfType<GameObject>();
			dummyBike=GameObject.Find("Playerpos");

		originalBike=GameObject.Find("modified_arj5_3_orgnew(Clone)");
		for(int i=0;i<objects.Length;i++)
		{
			
			if(objects[i].gameObject.layer==0)
			{
				
				
				
				
				if(objects[i].gameObject.transform.position.y<-6)
				{
			
				if(objects[i].gameObject.transform.position.y<0)
				{
				if(Lowestvaluey>objects[i].gameObject.transform.position.y)
			    {
				Lowestvaluey=objects[i].gameObject.transform.position.y;
			    }
				
				print("Lowest point "+Lowestvaluey);
				}
				}
			}
			
		
		}
		Lowestvalue();
	}
	
	void Awake()
	{
	}
	
	
	
	
	void Lowestvalue()
	{   
		GameObject.Find("Crash").transform.position = new Vector3(GameObject.Find("Crash").transform.position.x,Lowestvaluey-30,GameObject.Find("Crash").transform.position.z);
	}
	
	void Update()
	{
		
		if(Motorcycle_Controller.crash)
		{	
		GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled=true;
		// The flag is cleared after Levelfail is enabled, so each crash is handled once.
		Motorcycle_Controller.crash=false;	
		}
		
	}
	
	
	
	
	public IEnumerator resetBikea()
	{
		yield return new WaitForSeconds(0.1f);
		Destroy(originalBike);
		// Respawns from Resources at the saved point if tireCamSwitch has one, otherwise at
		// Playerpos.
		originalBike = Instantiate(Resources.Load("modified_arj5_3_orgnew")) as GameObject;
		
		if(tireCamSwitch.savedPoint)
        {
            originalBike.transform.position=tireCamSwitch.bikeposNew;
        }
        else
        {
            originalBike.transform.position=dummyBike.transform.position;
        }
		
	}
	
}
