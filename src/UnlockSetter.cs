/*
 * Loads saved unlock flags and best times from PlayerPrefs into shared static arrays at scene
 * start, writing defaults when a key is missing, and resets per-run counters each time. The static
 * flag makes the allocation and the default costs happen only once per process, while the parsing
 * runs on every scene load. Stored values are numbers joined by underscores; levels and best times
 * are read row by row into 3 by 5 grids, and bikes and riders into flat arrays of 6 entries.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour 
{
	static bool setUnlockValues;
	
	// Use this for initialization
	void Start () 
	{
		if(!setUnlockValues)
		{
			StaticVariables.currentTheme = 0;
			StaticVariables.unlockedLevels = new int[3,5];
			StaticVariables.unlockedBikes = new int[6];
			StaticVariables.unlockedCharacters = new int[6];
			StaticVariables.bikesCost = new int[6]{0,5000,15000,25000,50000,20000};
			StaticVariables.charCost = new int[6]{0,5000,15000,25000,50000,20000};
			StaticVariables.bestTime = new int[3,5];
			setUnlockValues = true;
			// On the first load this parse runs here and again below, and the second pass reads
			// the same strings.
			SetUnlockedBikesandCharactersandLevelsandBesTimes();
			
			StaticVariables.soundPlaying = true;
			StaticVariables.volume = 1;
		}
		// These are reset on every scene that has this component, so a new run starts with no
		// coins, zero time and no checkpoint.
		StaticVariables.coinTempCount = 0;
		StaticVariables.tempGameTime = 0;
		StaticVariables.checkPointCrossed = false;
		CheckUnlockLevels();
		SetUnlockedBikesandCharactersandLevelsandBesTimes();
	}
	
	void CheckUnlockLevels()
	{
		string tempVal = PlayerPrefs.GetString("UnlockedLevels");
		
		if(tempVal == string.Empty)
		{
			// The default unlocks only the first level; it holds 16 values, of which the loops
			// read 15.
			PlayerPrefs.SetString("UnlockedLevels","1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0");
			tempVal = "1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0";
			int j = 0;
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < 3; i ++)
			{
				// Only the first entry of each row is tested: if it is empty, the whole row is
				// skipped and j is not advanced, so the next row tests the same entry.
				if(splitVals[j] != string.Empty)
				{
					for(int k = 0;k < 5;k++)
					{
						// Row i takes entries j = 5i to 5i+4, so row 1 reads entries 5 to 9;
						// int.Parse throws on text that is not a number.
						StaticVariables.unlockedLevels[i,k] = int.Parse(splitVals[j]);
						j++;
					}
				}
			}
		}
		else
		{
			int j = 0;
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < 3; i ++)
			{
				if(splitVals[j] != string.Empty)
				{
					for(int k = 0;k < 5;k++)
					{
						StaticVariables.unlockedLevels[i,k] = int.Parse(splitVals[j]);
						j++;
					}
				}
			}
		}
	}
	
	void SetUnlockedBikesandCharactersandLevelsandBesTimes()
	{
		string tempVal = PlayerPrefs.GetString("UnlockedBikes");
		
		if(tempVal == string.Empty)
		{
			PlayerPrefs.SetString("UnlockedBikes","1_0_0_0_0");
			tempVal = "1_0_0_0_0";
			string[] splitVals = tempVal.Split(new char[] { '_' });
			// Loops over every split element, so a stored string must hold at most 6 values; the
			// trailing underscore written by purchases yields an empty last element, which the
			// empty check skips.
			for(int i = 0; i < splitVals.Length; i ++)
			{
				if(splitVals[i] != string.Empty)
				{
					StaticVariables.unlockedBikes[i] = int.Parse(splitVals[i]);
				}
			}
		}
		else
		{
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < splitVals.Length; i ++)
			{
				if(splitVals[i] != string.Empty)
				{
					StaticVariables.unlockedBikes[i] = int.Parse(splitVals[i]);
				}
			}
		}
		
		tempVal = PlayerPrefs.GetString("UnlockedCharacters");
		
		if(tempVal == string.Empty)
		{
			PlayerPrefs.SetString("UnlockedCharacters","1_0_0_0_0");
			tempVal = "1_0_0_0_0";
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < splitVals.Length; i ++)
			{
				if(splitVals[i] != string.Empty)
				{
					StaticVariables.unlockedCharacters[i] = int.Parse(splitVals[i]);
				}
			}
		}
		else
		{
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < splitVals.Length; i ++)
			{
				if(splitVals[i] != string.Empty)
				{
					StaticVariables.unlockedCharacters[i] = int.Parse(splitVals[i]);
				}
			}
		}
		
		tempVal = PlayerPrefs.GetString("UnlockedLevels");
		
		if(tempVal == string.Empty)
		{
			PlayerPrefs.SetString("UnlockedLevels","1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0");
			tempVal = "1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0";
			int j = 0;
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < 3; i ++)
			{
				if(splitVals[j] != string.Empty)
				{
					for(int k = 0;k < 5;k++)
					{
						StaticVariables.unlockedLevels[i,k] = int.Parse(splitVals[j]);
						j++;
					}
				}
			}
		}
		else
		{
			int j = 0;
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < 3; i ++)
			{
				if(splitVals[j] != string.Empty)
				{
					for(int k = 0;k < 5;k++)
					{
						StaticVariables.unlockedLevels[i,k] = int.Parse(splitVals[j]);
						j++;
					}
				}
			}
		}
		
		tempVal = PlayerPrefs.GetString("BestTime");
		
		if(tempVal == string.Empty)
		{
			// The trailing underscore gives a 16th element that is empty, which the 15 reads never
			// reach.
			PlayerPrefs.SetString("BestTime","0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_");
			tempVal = "0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_";
			int j = 0;
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < 3; i ++)
			{
				if(splitVals[j] != string.Empty)
				{
					for(int k = 0;k < 5;k++)
					{
						StaticVariables.bestTime[i,k] = int.Parse(splitVals[j]);
						j++;
					}
				}
			}
		}
		else
		{
			int j = 0;
			string[] splitVals = tempVal.Split(new char[] { '_' });
			for(int i = 0; i < 3; i ++)
			{
				if(splitVals[j] != string.Empty)
				{
					for(int k = 0;k < 5;k++)
					{
						StaticVariables.bestTime[i,k] = int.Parse(splitVals[j]);
						j++;
					}
				}
			}
		}
	}
}
