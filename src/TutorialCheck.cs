/*
 * Marks the scene as being in tutorial mode and resets the help step counter when it starts. A tap
 * on the popup turns the pages that wait for no placement (the intro, step 4 and steps 9 to 11) and
 * shows the next one; RTController and RTCameraController move the other steps on, up to step 12.
 */
using UnityEngine;

public class TutorialCheck : MonoBehaviour {

	public GUITexture helpArrow;
	public Texture2D[] allTextures;
	public Texture2D[] Arrowdirection;
	
	public GUITexture MainPopUp;
	public GUITexture humabnChar;
	public GameObject[] planess;
	
	public static int  HelpCount = 0;
	public static bool inTutorialMoode = false;
	/// <summary>
	/// Names of the objects the tutorial asks the player to pick, shared through static fields.
	/// </summary>
	public static string[] ObjecttoSelect = new string[]{"Curve90","One4CircleSmall", "BoxBiglThin"};
	
	
	public static float Deadpoint = -6f;
	
	/// <summary>
	/// Static handle to the latest started instance, set in Start.
	/// </summary>
	public static TutorialCheck mee;
	
	void Start (){
		
		mee = this;
		
		inTutorialMoode = true;
		
		HelpCount = 0;

		foreach (string piece in ObjecttoSelect)
		{
			RTController.InventortList.Add(GameObject.Find(piece));
		}
		
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && MainPopUp.HitTest(Input.mousePosition) && (HelpCount == 0 || HelpCount == 4 || (HelpCount >= 9 && HelpCount < 12))){
			HelpCount ++;
			MainPopUp.texture = allTextures[HelpCount];
		}
	}
}
