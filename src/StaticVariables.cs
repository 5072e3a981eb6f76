/*
 * Static state shared across scenes: the chosen theme, level, bike and character, 3 by 5 [theme,
 * level] grids for unlocks and best times, per-run counters and settings.
 */
using UnityEngine;

public class StaticVariables
{
    public static int levelNumber,currentTheme;
    public static int[,] unlockedLevels;

    public static bool menuLoaded;
    public static int coinCount,coinTempCount;
    public static int bikeNumber, characterNumber;
    /// <summary>
    /// gameTime is the current run's seconds; tempGameTime is the time carried over from before a
    /// checkpoint.
    /// </summary>
    public static float gameTime, tempGameTime;
    public static int[] unlockedBikes, unlockedCharacters;
    public static bool soundPlaying;
    public static int[] bikesCost,charCost;
	public static int zombieCount;
	public static bool checkPointCrossed;
	public static string ThemeName = string.Empty;
	public static int[,] bestTime;
	/// <summary>
	/// Sound volume applied to AudioListener: 1 when sound is on, 0 when off.
	/// </summary>
	public static int volume;
	
}
