/*
 * Routes button presses, identified by their string label, to scene loads, messages sent to scene
 * objects, share calls and Google Play purchases, and records purchase results in PlayerPrefs.
 * Start initialises billing, subscribes the purchase and inventory handlers, queries the inventory
 * for the six pack SKUs, seeds each missing pack flag with "false" and then calls checkLocks.
 * Successful purchases and inventory results set a pack flag to "true", add coins to the
 * "TotalCoins" int and call checkLocks, which hides owned packs' BUY buttons in the store scene.
 * CheckGUIClick is static, so it reaches scene objects through Camera.main, GameObject.Find and
 * static instances.
 */
using UnityEngine;
using System.Collections.Generic;


public class ClickEventManager : MonoBehaviour {
	
	bool mgamesclicked;
	bool onTimeclick;
	
	static Dictionary<string, int> br;
	
	
	public static void CheckGUIClick(string clickedGUI , GameObject _obj)
	{
		
	}
	
	/// <summary>
	/// Matches the exact, case-sensitive label; a null label returns early and an unknown label is
	/// only logged. Cases that use Camera.main, GameObject.Find or a static instance expect that
	/// object to exist in the current scene, so each label only works on the screen that owns it.
	/// </summary>
	public static void CheckGUIClick(string clickedGUI)
	{
		
		if(clickedGUI==null)
			return;
		
		Debug.Log(clickedGUI);
		
		switch(clickedGUI)
		{
		case "PLAY":
			// The menu camera carries NewMenu or MenuCameraMove; either one's PlayClicked starts.
			Camera.main.gameObject.SendMessage("PlayClicked");
			break;
		case "MORE GAMES":
			gameConfigs.moreGames();
			break;
		case "CHARACTER" : 
			Application.LoadLevel("CharacterSelection");
			break;
		case "BIKES" : 
			Application.LoadLevel("BikeSelection");
			break;
		case "SETTINGS" : 
			Application.LoadLevel("Settings");
			break;
		case "HOME":
			// Clears menuLoaded before LoadingScene is loaded, so the flag is false when that
			// scene starts.
			StaticVariables.menuLoaded = false;
			Application.LoadLevel("LoadingScene");
			break;	
		case "PLAYOUT" :
			Application.LoadLevel("ThemeSelection");
			break;
		// Level labels map to zero-based indices: Level1 sets levelNumber 0 and Level5 sets 4, and
		// CheckLevelUnlockStatus then acts on that index.
		case "Level1" : 
			StaticVariables.levelNumber = 0;
			LevelSelection.CheckLevelUnlockStatus();
		break;
		case "Level2": 
			StaticVariables.levelNumber = 1;
			LevelSelection.CheckLevelUnlockStatus();

			break;
		case "Level3" : 
			StaticVariables.levelNumber = 2;
			LevelSelection.CheckLevelUnlockStatus();
			break;
		case "Level4" : 
			StaticVariables.levelNumber = 3;
			LevelSelection.CheckLevelUnlockStatus();
			break;
		case "Level5": 
			StaticVariables.levelNumber = 4;
			LevelSelection.CheckLevelUnlockStatus();
			break;
		case "THEME" :
			Application.LoadLevel("LevelSelection");
			break;
			
		case "NEXT":
			// The theme screen's camera must carry WorldThemeSelction. The BACK case reuses this
			// local without declaring it, because all switch sections share one scope.
			WorldThemeSelction _nextThm = Camera.main.gameObject.GetComponent<WorldThemeSelction>();
			_nextThm.ChangeToNext();
			_nextThm = null;
			break;

		case "BACK":
			_nextThm = Camera.main.gameObject.GetComponent<WorldThemeSelction>();
			_nextThm.ChangeToBack();
			_nextThm = null;
			break;
			
		case "NEXT_LEV":
			// The messages go to the object named "LevelSelction", so that exact name must exist
			// in the scene.
			GameObject.Find("LevelSelction").SendMessage("NextLevels");
			break;
		case "PRE_LEV":
			GameObject.Find("LevelSelction").SendMessage("PrevLevels");
			break;
			
		// Adds one to the zero-based index and reloads through LoadingScene. For example, after
		// Level3 (index 2) it becomes 3. This method places no upper bound on it.
		case "NEXT LEVEL" :
			StaticVariables.levelNumber ++;
			Application.LoadLevel("LoadingScene");
			break;
		// Bike browsing, selecting and buying go through the static
		// RotateObjectByUser._rotatingObj, which must be set before these labels arrive.
		case "NEXT_ITEM":
			RotateObjectByUser._rotatingObj.NextBike();
			break;
		case "SELECT":
			RotateObjectByUser._rotatingObj.Selected();
			break;
		case "PREV_ITEM":
			RotateObjectByUser._rotatingObj.PrevBike();
			break;
		// Reloads LoadingScene without touching levelNumber, so the current level index is kept.
		case "RETRY" :
			Application.LoadLevel("LoadingScene");
			break;
			
		// Pause and sound go through the static GameManager._manager, so they only work while a
		// gameplay scene has set it.
		case "PAUSE":
			GameManager._manager.OnPauseClick();
			break;
		case "SOUND" :
			GameManager._manager.OnSoundClick();
			break;
		case "BUY BOTTON" :
			RotateObjectByUser._rotatingObj.Buy();
			break;
		case "SETTINGSSOUND":
			// The settings sound toggle is delivered by message to the object named "Settings".
			GameObject _Settings =GameObject.Find("Settings");
			_Settings.SendMessage("SoundClicked");
			
			break;
			
		case "LEVELBACK" :
			Application.LoadLevel("ThemeSelection");
			break;
			
		case "NEXT_STOREITEM":
			Camera.main.gameObject.SendMessage("OnNextClick");
			break;
		case "PREV_STOREITEM":
			Camera.main.gameObject.SendMessage("OnPrevClick");
			break;
		case "GETCOINS":
			Application.LoadLevel("PurchaseStore");
			break;
			
		// The share cases pass fixed message text to gameConfigs.mee. FACEBOOK instead calls
		// GameConfigs2015.shareNew with no text.
		case "WHATSAPP":
			
			gameConfigs.mee.shareWhatsapp("I am Playing this game http://share.example/mcgd3d/wa/");			
			break;
			
		case "FACEBOOK":
			GameConfigs2015.shareNew();	
			
			break;
			
		case "TWITTER":
			
			gameConfigs.mee.shareTwitter("I am Playing this game http://share.example/mcgd3d/tw/");			
			break;
			
		case "FMESSANGER":
			
			gameConfigs.mee.shareFBMessenger("I am Playing this game http://share.example/mcgd3d/fm/");
			break;
			
		// BUY0 to BUY5 each start a purchase of one pack SKU, in the same order as the skus array
		// in Start and the buttons in checkLocks. The result arrives later in
		// purchaseSucceededEvent or purchaseFailedEvent.
		case "BUY0" : 
			GoogleIAB.purchaseProduct("com.integer.motocycleghostdriving3d.minipack", "payload that gets stored and returned");
			break;
		case "BUY1" : 
			GoogleIAB.purchaseProduct("com.integer.motocycleghostdriving3d.boosterpack", "payload that gets stored and returned");
			break;
		case "BUY2" : 
			GoogleIAB.purchaseProduct("com.integer.motocycleghostdriving3d.propack", "payload that gets stored and returned");
			break;
		case "BUY3" : 
			GoogleIAB.purchaseProduct("com.integer.motocycleghostdriving3d.superpack", "payload that gets stored and returned");
			break;
		case "BUY4" : 
			GoogleIAB.purchaseProduct("com.integer.motocycleghostdriving3d.megapack", "payload that gets stored and returned");
			break;	
		case "BUY5" : 
			GoogleIAB.purchaseProduct("com.integer.motocycleghostdriving3d.ultrapack", "payload that gets stored and returned");
			break;
			
		case "PROMO CODE":
			gameConfigs.mee.usePromoCode("Enter Promo Code to unlock all Levels, worth $5.99", "YOUR_PROMO_CODE");
			print("Prmocode");
			break;
		}
	}

	// Use this for initialization
	void Start () {
	
		print("click manager..............");
		
		string publicKey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(publicKey);
		
		// Handlers are added before queryInventory below, so its result reaches
		// queryInventorySucceededEvent or queryInventoryFailedEvent.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		onTimeclick=false;
		
		// These are the same six SKUs that BUY0 to BUY5 purchase and that the handlers match.
		string[] skus = new string[] {"com.integer.motocycleghostdriving3d.minipack","com.integer.motocycleghostdriving3d.boosterpack",
			"com.integer.motocycleghostdriving3d.propack", "com.integer.motocycleghostdriving3d.superpack",
			"com.integer.motocycleghostdriving3d.megapack", "com.integer.motocycleghostdriving3d.ultrapack"};
		GoogleIAB.queryInventory( skus );
		
		// Each flag is seeded only when missing, so a "true" left by an earlier purchase is kept.
		if(!PlayerPrefs.HasKey(GameEnums.MiniPackBtn)){
			PlayerPrefs.SetString(GameEnums.MiniPackBtn,"false");		
		}
		if(!PlayerPrefs.HasKey(GameEnums.BoosterPackBtn)){
			PlayerPrefs.SetString(GameEnums.BoosterPackBtn,"false");		
		}
		if(!PlayerPrefs.HasKey(GameEnums.ProPackBtn)){
			PlayerPrefs.SetString(GameEnums.ProPackBtn,"false");		
		}
		if(!PlayerPrefs.HasKey(GameEnums.SuperPackBtn)){
			PlayerPrefs.SetString(GameEnums.SuperPackBtn,"false");		
		}
		if(!PlayerPrefs.HasKey(GameEnums.MegaPackBtn)){
			PlayerPrefs.SetString(GameEnums.MegaPackBtn,"false");		
		}
		if(!PlayerPrefs.HasKey(GameEnums.UltraPackBtn)){
			PlayerPrefs.SetString(GameEnums.UltraPackBtn,"false");		
		}
		checkLocks();
	}
	
    /// <summary>
    /// Acts only in the PurchaseStore scene. Each flag equal to the string "true" deactivates the
    /// matching button, and a button that GameObject.Find does not return is skipped. BUY0 follows
    /// gameConfigs.NoAdsDone, which the minipack purchase sets, rather than GameEnums.MiniPackBtn.
    /// </summary>
    void checkLocks(){
		if(Application.loadedLevelName=="PurchaseStore"){
			print ("++++++++++++++++++++++++++++++");
			if(PlayerPrefs.GetString(gameConfigs.NoAdsDone)=="true")
			{				   
				GameObject.Find ("BUY0")?.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetString(GameEnums.BoosterPackBtn)=="true")
			{				   
				GameObject.Find ("BUY1")?.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetString(GameEnums.ProPackBtn)=="true")
			{				   
				GameObject.Find ("BUY2")?.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetString(GameEnums.SuperPackBtn)=="true")
			{				   
				GameObject.Find ("BUY3")?.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetString(GameEnums.MegaPackBtn)=="true")
			{				   
				GameObject.Find ("BUY4")?.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetString(GameEnums.UltraPackBtn)=="true")
			{				   
				GameObject.Find ("BUY5")?.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Credits one purchase by setting the matching pack flag to "true" and adding coins. The six
	/// packs add 2000, 5000, 10000, 25000, 50000 and 200000 in order; for example, a megapack on a
	/// balance of 1200 gives 51200. checkLocks then hides the bought button.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick=false;	
		
		if(purchase.productId=="com.integer.motocycleghostdriving3d.minipack"){		
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");			
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+2000);
		}
		if(purchase.productId=="com.integer.motocycleghostdriving3d.boosterpack"){
			PlayerPrefs.SetString(GameEnums.BoosterPackBtn, "true");			
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+5000);
		}
		if(purchase.productId=="com.integer.motocycleghostdriving3d.propack"){
			PlayerPrefs.SetString(GameEnums.ProPackBtn, "true");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+10000);
		}
		if(purchase.productId=="com.integer.motocycleghostdriving3d.superpack"){
			PlayerPrefs.SetString(GameEnums.SuperPackBtn, "true");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+25000);
		}
		if(purchase.productId=="com.integer.motocycleghostdriving3d.megapack"){
			PlayerPrefs.SetString(GameEnums.MegaPackBtn, "true");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+50000);
		}
		if(purchase.productId=="com.integer.motocycleghostdriving3d.ultrapack"){
			PlayerPrefs.SetString(GameEnums.UltraPackBtn, "true");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+200000);
		}
		checkLocks();		
	}
	
	/// <summary>
	/// A failed purchase re-queries the inventory, so queryInventorySucceededEvent reapplies any
	/// packs the store reports as owned.
	/// </summary>
	void purchaseFailedEvent( string error, int errorcode )
	{
		onTimeclick=false;			
		string[] skus = new string[] {"com.integer.motocycleghostdriving3d.minipack", "com.integer.motocycleghostdriving3d.boosterpack", "com.integer.motocycleghostdriving3d.propack", "com.integer.motocycleghostdriving3d.superpack", "com.integer.motocycleghostdriving3d.megapack", "com.integer.motocycleghostdriving3d.ultrapack"};
		GoogleIAB.queryInventory( skus );		
	}
		
		
	/// <summary>
	/// An inventory failure leaves the flags and coins unchanged.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{		
	}
	
	/// <summary>
	/// Applies the same flag and coin rules as purchaseSucceededEvent to each purchase in the list,
	/// so coins are credited once per listed purchase every time this runs.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
				
		
		foreach(GooglePurchase tempPurchase in purchases){
			
			if(tempPurchase.productId=="com.integer.motocycleghostdriving3d.minipack"){
				
				PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+2000);
			}
			if(tempPurchase.productId=="com.integer.motocycleghostdriving3d.boosterpack"){
				PlayerPrefs.SetString(GameEnums.BoosterPackBtn, "true");			
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+5000);
			}
			if(tempPurchase.productId=="com.integer.motocycleghostdriving3d.propack"){
				PlayerPrefs.SetString(GameEnums.ProPackBtn, "true");
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+10000);
			}
			if(tempPurchase.productId=="com.integer.motocycleghostdriving3d.superpack"){
				PlayerPrefs.SetString(GameEnums.SuperPackBtn, "true");
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+25000);
			}
			if(tempPurchase.productId=="com.integer.motocycleghostdriving3d.megapack"){
				PlayerPrefs.SetString(GameEnums.MegaPackBtn, "true");
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+50000);
			}
			if(tempPurchase.productId=="com.integer.motocycleghostdriving3d.ultrapack"){
				PlayerPrefs.SetString(GameEnums.UltraPackBtn, "true");
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+200000);
			}
		}
		checkLocks();	
	}
}
