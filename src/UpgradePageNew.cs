/*
 * Drives an upgrade screen where five categories (bikes, helmets, jackets, pants, packs) each have
 * a strip of items paged left and right, plus the Back and Play buttons and thirteen level
 * buttons. Start puts the screen in the bike-selected layout, and Update sends each left-click
 * position to BtnClicks. BtnClicks hit-tests every button's screen rect and starts iTween fades
 * and moves in response. The five paging counters and the Play button's starting height are kept
 * between clicks. A chosen level number is stored in Menu.Levelnumber, and Play reads it to build
 * the name of the level to load.
 */
using UnityEngine;

public class UpgradePageNew : MonoBehaviour {
	
	/// <summary>
	/// Page index of each category's item strip, kept in the range 1 to 3 by the next/prev
	/// handlers. Public fields are serialized, so a value set in the Inspector replaces the initial
	/// 1.
	/// </summary>
	public  int movingBikes = 1;
	public  int movingHelmat = 1;
	public  int movingJacket = 1;
	public  int movingPant = 1;
	public  int movingTotalPack = 1;
	
	/// <summary>
	/// Category tabs; each is hit-tested by its own screen rect and faded to alpha 1 when selected
	/// or 0.35 when not.
	/// </summary>
	public GUITexture chooseBike,ChooseHelmat,chooseJacket,choosePants,choosePacks;
	
	/// <summary>
	/// Item strips, one per category; their local x is tweened for paging and their local y for
	/// showing or hiding the category.
	/// </summary>
	public GameObject allBikesIn;
	public GameObject allHelmatsIn;
	public GameObject allJacketsIn;
	public GameObject allpantsIn;
	public GameObject allPacksIn;
	
	/// <summary>
	/// Per-category groups that only ever have their local y tweened, to -0.17 when selected and
	/// -0.6 otherwise.
	/// </summary>
	public GameObject BikesAndBtns;
	public GameObject HelmatsAndBtns;
	public GameObject JacketsAndBtns;
	public GameObject PantsAndBtns;
	public GameObject PacksAndBtns;

	// Where the Play button stands on the page; Back moves it away.
	float playY;

	// Use this for initialization
	void Start () {
		// Read once at start-up, before any click can run the Back handler's move, so the level
		// handler can later return the button to this height.
		playY = GameObject.Find ("upgradePlay").transform.position.y;
		
		// The starting layout uses the same values as a click on the bike tab: bike tab fully
		// opaque and the other four dimmed to 0.35.
		iTween.FadeTo(chooseBike.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
		iTween.FadeTo(ChooseHelmat.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
		iTween.FadeTo(chooseJacket.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
		iTween.FadeTo(choosePants.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
		iTween.FadeTo(choosePacks.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
		
		// Only the bike strip is raised to local y -0.404, and the other four sit at -0.7.
		iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("y", -0.404, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		
		// The bike group goes to -0.17 and the rest to -0.6, matching the bike tab branch in
		// BtnClicks.
		iTween.MoveTo(BikesAndBtns.gameObject, iTween.Hash("y", -0.17, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(HelmatsAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(JacketsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(PantsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
		iTween.MoveTo(PacksAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
	}
	
	// Update is called once per frame
	void Update () {
		
		// GetMouseButtonDown is true only on the frame the button is pressed, so a held click is
		// handled once. The Vector3 mouse position is converted to Vector2 by dropping z.
		if (Input.GetMouseButtonDown(0))
		{            
			BtnClicks(Input.mousePosition);            
		}
	}	
	/// <summary>
	/// Every button test is an independent if, not else-if, so one click runs every branch whose
	/// rect contains the point. Each GameObject.Find name must exist in the scene with a
	/// GUITexture, because the result is dereferenced directly. GetScreenRect and mousePosition are
	/// both in screen pixels, so the rects can be compared with the click point directly.
	/// </summary>
	private void BtnClicks(Vector2 position)
	{             
		
		if (GameObject.Find("backUpgradePage").guiTexture.GetScreenRect().Contains(position))
		{
			// Calls the level selection and upgrade page helpers in this order, then sends the
			// page's own widgets off to world y 1.5.
			Menu_Vallavex.levelSelectionUp();
			Menu_Vallavex.upgradePageDown();
			print ("this is back btn2222");
			// These two moves use world coordinates (no islocal) and take 0.8 s after a 0.15 s
			// delay.
			iTween.MoveTo(GameObject.Find ("Bikedetails"), iTween.Hash("y", 1.5, "time", 0.8, "delay", 0.15,"easeType","easeOutExpo"));
			iTween.MoveTo(GameObject.Find ("upgradePlay"), iTween.Hash("y", 1.5, "time", 0.8, "delay", 0.15,"easeType","easeOutExpo"));
			// Buy and Cost leave faster, in 0.15 s with easeInExpo, so they clear before the
			// details panel finishes its slide.
			iTween.MoveTo(GameObject.Find ("Buy"), iTween.Hash("y", 1.5, "time", 0.15, "delay", 0.15,"easeType","easeInExpo"));
			iTween.MoveTo(GameObject.Find ("Cost"), iTween.Hash("y", 1.5, "time", 0.15, "delay", 0.15,"easeType","easeInExpo"));
		}
		
		// Play builds the scene name from the last level chosen.
		if (GameObject.Find("upgradePlay").guiTexture.GetScreenRect().Contains(position))
		{      
			// With Levelnumber 4 this gives "LEVEL4". The static is assigned before LoadLevel, and
			// statics keep their values across a scene load.
			loading.levelname = "LEVEL"+Menu.Levelnumber;
			Application.LoadLevel("Loading");
		}
		
		/// bikes 
		if (GameObject.Find("nextUpgradeBike").guiTexture.GetScreenRect().Contains(position))
		{
			// Paging forward stops at 3. Traced from 1: one click gives 2 and slides the strip to
			// local x 0.39; a second gives 3 and x -0.613; a third click fails the < 3 test and
			// does nothing.
			if (movingBikes < 3)
			{
				movingBikes = movingBikes + 1;
				if (movingBikes == 2)
				{
					iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("x",0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingBikes == 3)
				{
					iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("x",-0.613, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is nextSelLevel btn 1 : "+movingBikes);
			}
		}
		
		if (GameObject.Find("prevUpgradeBike").guiTexture.GetScreenRect().Contains(position))
		{       
			// Paging back stops at 1. From 3, one click gives 2 and x 0.39; another gives 1 and x
			// 1.39; further clicks fail the > 1 test.
			if (movingBikes >  1)
			{
				movingBikes =movingBikes - 1;
				if (movingBikes == 1)
				{
					// Page 1 is set to x 1.39 only here, so the strip's first-page position until
					// then is whatever the scene places it at.
					iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("x", 1.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingBikes == 2)
				{
					iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("x", 0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is prevSelLevel btn : "+movingBikes);
			}
		}
		////Helmat 
		
		
		if (GameObject.Find("nextUpgradeHelmat").guiTexture.GetScreenRect().Contains(position))
		{                                 
			
			print("....................");
			// Same 1-to-3 paging as the bike strip, with the same x positions per page, applied to
			// the helmet strip and counter.
			if (movingHelmat < 3)
			{
				movingHelmat = movingHelmat + 1;
				if (movingHelmat == 2)
				{
					iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("x",0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingHelmat == 3)
				{
					iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("x",-0.613, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is nextSelLevel btn 1 : "+movingHelmat);
			}
		}
		
		if (GameObject.Find("prevUpgradeHelmat").guiTexture.GetScreenRect().Contains(position))
		{       
			
			// Helmet counterpart of the bike back button: 2 maps to x 0.39 and 1 to x 1.39.
			if (movingHelmat >  1)
			{
				movingHelmat =movingHelmat - 1;
				if (movingHelmat == 1)
				{
					iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("x", 1.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingHelmat == 2)
				{
					iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("x", 0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is prevSelLevel btn : "+movingHelmat);
			}
		}
		
		///Jacket 
		
		
		if (GameObject.Find("nextUpgradeJacket").guiTexture.GetScreenRect().Contains(position))
		{                                 
			
			print("....................");
			// Jacket paging forward, same limits and positions as the other categories.
			if (movingJacket < 3)
			{
				movingJacket = movingJacket + 1;
				if (movingJacket == 2)
				{
					iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("x",0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingJacket == 3)
				{
					iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("x",-0.613, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is nextSelLevel btn 1 : "+movingJacket);
			}
		}
		if (GameObject.Find("prevUpgradeJacket").guiTexture.GetScreenRect().Contains(position))
		{       
			
			// Jacket paging back, stopping at 1.
			if (movingJacket >  1)
			{
				movingJacket =movingJacket - 1;
				if (movingJacket == 1)
				{
					iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("x", 1.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingJacket == 2)
				{
					iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("x", 0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is prevSelLevel btn : "+movingJacket);
			}
		}
		///Pants
		
		
		if (GameObject.Find("nextUpgradePant").guiTexture.GetScreenRect().Contains(position))
		{                                 
			
			print("....................");
			// Pants paging forward; the counter only changes when below 3, so the tween and the
			// log run only on a real page change.
			if (movingPant < 3)
			{
				movingPant = movingPant + 1;
				if (movingPant == 2)
				{
					iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("x",0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingPant == 3)
				{
					iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("x",-0.613, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is nextSelLevel btn 1 : "+movingPant);
			}
		}
		
		if (GameObject.Find("prevUpgradePant").guiTexture.GetScreenRect().Contains(position))
		{       
			
			// Pants paging back, stopping at 1.
			if (movingPant >  1)
			{
				movingPant =movingPant - 1;
				if (movingPant == 1)
				{
					iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("x", 1.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingPant == 2)
				{
					iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("x", 0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is prevSelLevel btn : "+movingPant);
			}
		}
		
		
		///packs
		
		if (GameObject.Find("nextUpgradePacks").guiTexture.GetScreenRect().Contains(position))
		{   
			print("....................");
			// Packs paging forward, same 1-to-3 limit.
			if (movingTotalPack < 3)
			{
				movingTotalPack = movingTotalPack + 1;
				if (movingTotalPack == 2)
				{
					iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("x",0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingTotalPack == 3)
				{
					iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("x",-0.613, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is nextSelLevel btn 1 : "+movingTotalPack);
			}
		}
		
		if (GameObject.Find("prevUpgradePacks").guiTexture.GetScreenRect().Contains(position))
		{       
			// Packs paging back; at 1 a click changes nothing.
			if (movingTotalPack > 1)
			{
				movingTotalPack = movingTotalPack -  1;
				if (movingTotalPack == 1)
				{
					iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("x", 1.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				else if(movingTotalPack == 2)
				{
					iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("x", 0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}
				print("this is prevSelLevel btn : "+movingTotalPack);
			}
		}
		
		// Selecting a tab applies three parallel rules: the tab's alpha goes to 1 and the others
		// to 0.35, its group goes to y -0.17 and the others to -0.6, and its strip goes to y
		// -0.404 and the others to -0.7. The bike branch also leaves Bikedetails, Buy and Cost as
		// they are.
		if (chooseBike.GetScreenRect().Contains(position))
		{
			iTween.FadeTo(chooseBike.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(ChooseHelmat.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(chooseJacket.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePants.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePacks.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			
			iTween.MoveTo(BikesAndBtns.gameObject, iTween.Hash("y", -0.17, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(HelmatsAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(JacketsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PantsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PacksAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			
			iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("y", -0.404, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			print("this is choose bike");
		}
		
		// Helmet tab: the same three rules with the helmet widgets raised and all others lowered.
		if (ChooseHelmat.GetScreenRect().Contains(position))
		{
			
			iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("y", -0.404, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("y",-0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			
			iTween.FadeTo(chooseBike.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(ChooseHelmat.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(chooseJacket.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePants.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePacks.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			
			iTween.MoveTo(BikesAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(HelmatsAndBtns.gameObject, iTween.Hash("y", -0.17, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(JacketsAndBtns.gameObject, iTween.Hash("y",-0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PantsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PacksAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			print("this is ChooseHelmat");
			// Unlike the bike tab, the other four tabs send Bikedetails to world y 1.5. The 0.75 s
			// delay starts it after the 0.5 s tab tweens have finished.
			iTween.MoveTo(GameObject.Find ("Bikedetails"), iTween.Hash("y", 1.5, "time", 0.5, "delay", 0.75,"easeType","easeOutExpo"));
			// Resets the Buy and Cost widgets after 0.5 s. Invoke finds the method by name, so the
			// string must match the method's name exactly.
			Invoke ("Resetbutton", 0.5f);
			
		}
		// Jacket tab: the jacket tab, group and strip are raised, the rest lowered, then the
		// details panel is sent away and the reset is scheduled.
		if (chooseJacket.GetScreenRect().Contains(position))
		{

			iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("y",-0.404, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			
			iTween.FadeTo(chooseBike.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(ChooseHelmat.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(chooseJacket.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePants.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePacks.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			
			iTween.MoveTo(BikesAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(HelmatsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(JacketsAndBtns.gameObject, iTween.Hash("y",-0.17, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PantsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PacksAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			print("this is chooseJacket");
			
			iTween.MoveTo(GameObject.Find ("Bikedetails"), iTween.Hash("y", 1.5, "time", 0.5, "delay", 0.75,"easeType","easeOutExpo"));
			Invoke ("Resetbutton", 0.5f);
			
		}
		
		
		// Pants tab, following the same pattern as the helmet and jacket tabs.
		if (choosePants.GetScreenRect().Contains(position))
		{
			iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("y",-0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("y",-0.7 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("y", -0.404, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("y", -0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			
			iTween.FadeTo(chooseBike.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(ChooseHelmat.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(chooseJacket.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePants.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePacks.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			
			iTween.MoveTo(BikesAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(HelmatsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(JacketsAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PantsAndBtns.gameObject, iTween.Hash("y", -0.17, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PacksAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			print("this is choosePants");
			
			iTween.MoveTo(GameObject.Find ("Bikedetails"), iTween.Hash("y", 1.5, "time", 0.5, "delay", 0.75,"easeType","easeOutExpo"));
			Invoke ("Resetbutton", 0.5f);
			
		}
		
		// Packs tab, following the same pattern; its strip ends at y -0.404 and its group at
		// -0.17.
		if (choosePacks.GetScreenRect().Contains(position))
		{
			
			iTween.MoveTo(allBikesIn.gameObject, iTween.Hash("y",-0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allHelmatsIn.gameObject, iTween.Hash("y",-0.7 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allJacketsIn.gameObject, iTween.Hash("y",-0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allpantsIn.gameObject, iTween.Hash("y",-0.7, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(allPacksIn.gameObject, iTween.Hash("y", -0.404, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			
			iTween.FadeTo(chooseBike.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(ChooseHelmat.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(chooseJacket.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePants.gameObject, iTween.Hash("alpha", 0.35, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			iTween.FadeTo(choosePacks.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
			
			iTween.MoveTo(BikesAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(HelmatsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(JacketsAndBtns.gameObject, iTween.Hash("y",-0.6 , "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PantsAndBtns.gameObject, iTween.Hash("y", -0.6, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			iTween.MoveTo(PacksAndBtns.gameObject, iTween.Hash("y", -0.17, "time", 0.5f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
			
			print("this is choosePacks");
			
			iTween.MoveTo(GameObject.Find ("Bikedetails"), iTween.Hash("y", 1.5, "time", 0.5, "delay", 0.75,"easeType","easeOutExpo"));
			Invoke ("Resetbutton", 0.5f);
			
		}
		
		
		///// for levels

		for ( int i =1;i<14;i++)
		{
			// Tests the buttons named Level1 to Level13 in turn; i runs from 1 while below 14.
			// Each must be present with a GUITexture.
			if (GameObject.Find("Level"+i).guiTexture.GetScreenRect().Contains(position))
			{                        
				print("this is level btn"+i);
				// The chosen level is the one Play loads; the page and its Play button come back up.
				Menu.Levelnumber = i;
				// Stores the clicked number for the Play handler, calls the upgrade page helper,
				// then returns the Play button to the height saved in Start.
				Menu_Vallavex.upgradePageUp();
				// Returns the Play button to the y read in Start, the reverse of the Back
				// handler's move to 1.5.
				iTween.MoveTo(GameObject.Find ("upgradePlay"), iTween.Hash("y", playY, "time", 0.8, "delay", 0.15,"easeType","easeOutExpo"));
			}
			
		}
		
	}
	
	/// <summary>
	/// Runs only through the delayed Invoke calls in the helmet, jacket, pants and packs tab
	/// branches.
	/// </summary>
	void Resetbutton()
	{
		// Loads the resource named Available; the as-cast yields null if that resource is not a
		// Texture2D.
		GameObject.Find ("Buy").guiTexture. texture = Resources.Load("Available") as Texture2D;
		// Clears the cost label so no price is shown after switching categories.
		GameObject.Find ("Cost").guiText.text = string.Empty ;
		
	}
}
