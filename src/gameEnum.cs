/*
 * PlayerPrefs keys of the stunt levels' progress.
 */
public class gameEnum
{
	public const string Earnedcash = "Earnedcash";
	public const string LevelsUnlocked = "LevelsUnlocked";
}
