/*
 * Runs the store page: on each mouse press it tests the point against three GUITextures looked up
 * by name. The back button shows the menu again and hides the store through Menu_Vallavex. The two
 * coin buttons act as tabs: the pressed button fades to alpha 0.2 and the other to full alpha, and
 * the FreeCoinsNew and BuyCoinsNew panels trade local y positions 0.37 and -0.4. Start dims only
 * buyCoinsFreeBtn, matching the button alpha a press on it leaves, but does not move the panels,
 * so they begin wherever the scene places them.
 */
using UnityEngine;

public class storePageNew : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// Fades over 0.5 s with no delay; it sets only alpha, not position.
		iTween.FadeTo(GameObject.Find("buyCoinsFreeBtn").gameObject, iTween.Hash("alpha", 0.2,
		                                                     "time", 0.5f,
		                                                     "delay", 0,
		                                                     "easetype", "easeInExpo"
		                                                     ));

		print ("...................");
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Tested only on the press frame, so holding or releasing does nothing.
		if(Input.GetMouseButtonDown(0))
		{
			BtnClicks(Input.mousePosition);
		}
		
	}
	
	/// <summary>
	/// Every lookup goes by object name at each press, so a renamed or missing object makes
	/// GameObject.Find return null and the guiTexture access throws. The three checks are separate
	/// ifs, so a point inside overlapping rects fires each one it lies in.
	/// </summary>
	void BtnClicks(Vector2 position)
	{
	
		if((GameObject.Find("backStorePage").guiTexture.GetScreenRect().Contains(position)))
		{
			// Shows the menu first, then takes the store page down.
			Menu_Vallavex.MenuUp();
			Menu_Vallavex.storePageDown();
			
			print ("this is back btn store page");
		}
		
		if((GameObject.Find("buyCoinsNewBtn").guiTexture.GetScreenRect().Contains(position)))
		{
			print ("this is buyCoinsNewBtn store page");

			// Fades and moves run together, since every tween has zero delay; fades take 0.5 s,
			// moves 0.8 s.
			iTween.FadeTo(GameObject.Find("buyCoinsFreeBtn").gameObject, iTween.Hash("alpha", 1,
			                                                                            "time", 0.5f,
			                                                                            "delay", 0,
			                                                                            "easetype", "easeInExpo"
			                                                                            ));
			iTween.FadeTo(GameObject.Find("buyCoinsNewBtn").gameObject, iTween.Hash("alpha", 0.2,
			                                                                              "time", 0.5f,
			                                                                              "delay", 0,
			                                                                              "easetype", "easeInExpo"
			                                                                              ));

			// With islocal true, y is a local position, so the panel moves relative to its parent.
			iTween.MoveTo(GameObject.Find("FreeCoinsNew").gameObject, iTween.Hash(		"y",-0.4, 
			                                                                             "time",0.8f,
			                                                                             "delay",0,
			                                                                             	"easetype", "easeOutExpo",
			                                                                           "islocal",true));
			iTween.MoveTo(GameObject.Find("BuyCoinsNew").gameObject, iTween.Hash(		"y",0.37, 
			                                                                          "time",0.8f,
			                                                                          "delay",0,
			                                                                               "easetype", "easeOutExpo",
			                                                                          "islocal",true));

		}

		// Mirror of the branch above: the button alphas and the two panel y targets are swapped.
		if((GameObject.Find("buyCoinsFreeBtn").guiTexture.GetScreenRect().Contains(position)))
		{
			print ("this is buyCoinsFreeBtn store page");
			iTween.FadeTo(GameObject.Find("buyCoinsFreeBtn").gameObject, iTween.Hash("alpha", 0.2,
			                                                                            "time", 0.5f,
			                                                                            "delay", 0,
			                                                                            "easetype", "easeInExpo"
			                                                                            ));
			iTween.FadeTo(GameObject.Find("buyCoinsNewBtn").gameObject, iTween.Hash("alpha", 1,
			                                                                         "time", 0.5f,
			                                                                         "delay", 0,
			                                                                         "easetype", "easeInExpo"
			                                                                         ));
			

			// Brings the free panel to y 0.37 and sends the buy panel to -0.4.
			iTween.MoveTo(GameObject.Find("FreeCoinsNew").gameObject, iTween.Hash(		"y",0.37, 
			                                                                          "time",0.8f,
			                                                                          "delay",0,
			                                                                          "easetype", "easeOutExpo",
			                                                                          "islocal",true));
			iTween.MoveTo(GameObject.Find("BuyCoinsNew").gameObject, iTween.Hash(		"y",-0.4, 
			                                                                         "time",0.8f,
			                                                                         "delay",0,
			                                                                         	"easetype", "easeOutExpo",
			                                                                         "islocal",true));
		}

		
	}
}
