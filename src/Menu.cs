/*
 * The menu's shared state: choices made in the menus and read by the scenes they lead to.
 */
public class Menu
{
	/// <summary>
	/// Theme and distance of a created level: theme 0 to 4, distance 1 to 3, 0 until chosen.
	/// </summary>
	public static int skyboxnumber;
	public static int lvldistance;
	/// <summary>
	/// The built-in stunt level being played, as in the scene name "LEVEL1".
	/// </summary>
	public static int Levelnumber;
	public static bool Isdialymode;
	public static bool Iscreatenew;
	public static bool islevelcomplete;
	public static bool InCrateLvl;
	public static bool InDownloadLvl;

	// Outfit and bike textures: the count values are the ones worn, the others the ones viewed.
	public static int packcount;
	public static int countpack;
	public static int countbike;
	public static int bikenumber;
	public static int counthelmet;
	public static int countjersey;
	public static int countpaint;
	public static int helmetcount;
	public static int jerseycount;
	public static int paintcount;
}
