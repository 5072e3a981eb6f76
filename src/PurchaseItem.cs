/*
 * Spends the saved coin total to unlock a bike or rider, then writes the new coin count and the
 * unlock flags back to PlayerPrefs as strings joined by underscores.
 */
using UnityEngine;

public class PurchaseItem : MonoBehaviour 
{
	int coins;

	// Use this for initialization
	void Start () 
	{
		coins = PlayerPrefs.GetInt("TotalCoins");
	}
	
	public void BuyItem(int itemNumber, bool bike)
	{
		if(bike)
		{
			int cost = StaticVariables.bikesCost[itemNumber];
			// A purchase needs strictly more coins than the cost, so with exactly 5000 coins a
			// 5000 item is refused.
			if(coins > cost)
			{
				coins -= cost;
				PlayerPrefs.SetInt("TotalCoins", coins);
				StaticVariables.unlockedBikes[itemNumber] = 1;				
				ChangePlayerPrefs();
			}
			
		}
		else
		{
			int cost = StaticVariables.charCost[itemNumber];
			if(coins > cost)
			{
				coins -= cost;
				PlayerPrefs.SetInt("TotalCoins", coins);
				StaticVariables.unlockedCharacters[itemNumber] = 1;
				ChangePlayerPrefs();
			}
			
		}
	}
	
	void ChangePlayerPrefs()
	{
		string temp = string.Empty;
		// Only indices 0 to 4 are written, each followed by an underscore, which gives for example
		// "1_0_1_0_0_".
		for(int i = 0; i < 5; i++)
		{
			temp = temp + StaticVariables.unlockedBikes[i].ToString() + "_";
			PlayerPrefs.SetString("UnlockedBikes", temp);
		}
		
		temp = string.Empty;
		
		for(int i = 0; i < 5; i++)
		{
			temp = temp + StaticVariables.unlockedCharacters[i].ToString() + "_";
			PlayerPrefs.SetString("UnlockedCharacters", temp);
		}
	}
}
