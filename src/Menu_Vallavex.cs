/*
 * The menu's panels: each ...Up slides its panel onto the screen and each ...Down slides it off
 * below; the user-level page fills its lists as it comes up. When the menu loads after a results
 * page, it opens the create-level page or the level selection that page asked for. The theme page
 * of a new level sets Inselectthemeactive while it is up, which the create-level buttons and the
 * name field wait for. StoreTheTimings keeps the time of the finished stunt level under its number.
 */
using UnityEngine;

public class Menu_Vallavex : MonoBehaviour {

	public static Menu_Vallavex mee;
	public static bool Inselectthemeactive;

	public GameObject menuPage;
	public GameObject levelSelectionPage;
	public GameObject upgradePage;
	public GameObject storePage;
	public GameObject userlvlPage;
	public GameObject createlvlPage;
	public GameObject selectthemePage;

	void Awake () {
		mee = this;
	}

	// A results page's Create new opens the create-level page, and its Next the level selection.
	void Start () {
		if (Menu.Iscreatenew) {
			Menu.Iscreatenew = false;
			CreatelvlUp();
		}
		if (Menu.islevelcomplete) {
			Menu.islevelcomplete = false;
			levelSelectionUp();
		}
	}

	static void Slide(GameObject page, float y)
	{
		iTween.MoveTo(page, iTween.Hash("y", y, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
	}

	public static void MenuUp() { Slide(mee.menuPage, 0); }
	public static void levelSelectionUp() { Slide(mee.levelSelectionPage, 0); }
	public static void upgradePageUp() { Slide(mee.upgradePage, 0); }
	public static void upgradePageDown() { Slide(mee.upgradePage, -1.5f); }
	public static void storePageDown() { Slide(mee.storePage, -1.5f); }
	public static void userlvlUp()
	{
		Slide(mee.userlvlPage, 0);
		// The page lists the levels made and the levels downloaded on this device.
		SlidercreatelvlControlHorizontal.mee.setCreatedItems();
		SliderControlHorizontal.mee.setDownloadedItems();
	}
	public static void CreatelvlUp() { Slide(mee.createlvlPage, 0); }
	public static void CreatelvlDown() { Slide(mee.createlvlPage, -1.5f); }

	public static void SelectthemeUp()
	{
		Inselectthemeactive = true;
		Slide(mee.selectthemePage, 0);
	}

	public static void SelectthemeDown()
	{
		Inselectthemeactive = false;
		Slide(mee.selectthemePage, -1.5f);
	}

	public void StoreTheTimings()
	{
		// The run's clock, in whole seconds.
		PlayerPrefs.SetInt("LevelTime" + Menu.Levelnumber, Mathf.Abs(Leveltarget.roundedRestSeconds));
	}
}
