/*
 * Builds the level-complete screen. It clears checkpoint state, updates and saves the best time
 * and the running coin total, unlocks the next level or the next theme's first level, and switches
 * the background clip. It then counts the shown time up from zero. Best times and unlocks are
 * [theme, level] grids of 3 by 5, saved as fifteen values joined by underscores.
 */
using UnityEngine;
using System.Collections;

public class LevelComplete : MonoBehaviour {
	public GUIText _yourTime;
	public GUIText _bestTime;
	public GUIText _totalCoins;
	public GUIText _coinCount;
	public GUIText _totalLevelCoins;
	public GUIText _enemyCount;
	public GUITexture _nextLevel;
	public AudioClip _levelComplete;
	
	void Start () {
		
		// Runs the page actions 0.7 seconds after the screen opens.
		Invoke("levelCompleteAdd",0.7f);
		
		// Clears checkpoint state so the next level begins from zero time and coins.
		StaticVariables.checkPointCrossed = false;
		StaticVariables.coinTempCount = 0;
		SetFontSize();
		SetBestTime();
		// A missing key reads as 0, so both branches store the old total plus this run's coins:
		// 120 saved and 15 earned gives 135.
		int _tempCount = PlayerPrefs.GetInt("TotalCoins");
		
		if(_tempCount == 0){
			PlayerPrefs.SetInt("TotalCoins",StaticVariables.coinCount);
			_totalCoins.text = StaticVariables.coinCount.ToString();
		}
		else{
			_tempCount = _tempCount + StaticVariables.coinCount;
			PlayerPrefs.SetInt("TotalCoins",_tempCount);			
			_totalCoins.text = _tempCount.ToString();
		}
				
		// Level index 4 is the last of five, so there is no next level to offer.
		if(StaticVariables.levelNumber == 4){
			_nextLevel.enabled = false;
		}
		
		UnlockNextLevel();
		
		_levelComplete = Resources.Load("GhostRideParticle/levelComplete") as AudioClip;
		GameObject.Find("AudioSource").SendMessage("ChangeSound",_levelComplete);
		
		
		_coinCount.text = string.Empty+string.Format("{0:000}" , StaticVariables.coinCount);
		_enemyCount.text = string.Empty+string.Format("{0:000}" , StaticVariables.zombieCount);
		
		
		StartCoroutine("SetTime");
		
		if(StaticVariables.levelNumber == 1){
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("SHOWRATING");
			print("calling add in Show Rating");
			}
		
		
		if(StaticVariables.levelNumber == 4){
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("SHOWRATING");	
		}
	}
	
	void levelCompleteAdd(){
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		print("calling add in LC");
	}
	
	void SetBestTime(){
		
		int _temp = StaticVariables.bestTime[StaticVariables.currentTheme,StaticVariables.levelNumber];
		
		// Zero means no record yet. A stored 50 against a run of 64 keeps 50; a run of 40 replaces
		// it.
		if(_temp< StaticVariables.gameTime && _temp!=0){
			_bestTime.text = SetTimrFormat(_temp);
		}
		else{
			StaticVariables.bestTime[StaticVariables.currentTheme,StaticVariables.levelNumber] = System.Convert.ToInt32(StaticVariables.gameTime);
			_bestTime.text = SetTimrFormat(StaticVariables.gameTime);
			string _timeData = string.Empty;
		
			for(int i=0; i< 3 ;i++)
			{
				for(int j =0;j < 5;j++){
					// Joins theme-major: all five levels of theme 0, then themes 1 and 2, each
					// followed by an underscore.
					_timeData = _timeData + StaticVariables.bestTime[i,j].ToString()+"_";
				}
			}
			
			Debug.Log("BestimeData"+_timeData);
			PlayerPrefs.SetString("BestTime",_timeData);
		}
		
	}
	
	IEnumerator SetTime(){
			// Counts up to the run's time, one second per 0.01 s step, so 90 seconds takes about
			// 0.9 s to show.
			for(int i=0;i<=StaticVariables.gameTime;i++){
				_yourTime.text= SetTimrFormat(i);
				yield return new WaitForSeconds(0.01f);
			}
		}
		
	void SetFontSize()
    {
		// Sizes follow screen width: at 1280 pixels they are 40, 25, 25, 20 and 20.
		_yourTime.fontSize = System.Convert.ToInt32(Screen.width/32);
		_bestTime.fontSize = System.Convert.ToInt32(Screen.width/51.2f);
		_totalCoins.fontSize = System.Convert.ToInt32(Screen.width/51.2f);
		_coinCount.fontSize =  System.Convert.ToInt32(Screen.width/64);
		_enemyCount.fontSize =  System.Convert.ToInt32(Screen.width/64);
    }
	
	string SetTimrFormat(float _time)
    {
        float min = Mathf.Floor(_time / 60);
        float sec = Mathf.Floor(_time % 60);
        return string.Format("{0:0}:{1:00}",min, sec);

    }
	
	void UnlockNextLevel(){
	
		string _data = string.Empty;
		int _temp =0;
		// Inside a theme, opens the next level; after the last level, opens level 0 of the next
		// theme unless this is theme 2.
		if(StaticVariables.levelNumber < 4){
			_temp = StaticVariables.levelNumber+1;
			StaticVariables.unlockedLevels[StaticVariables.currentTheme,_temp] = 1;
		}
		else{
			if(StaticVariables.currentTheme!=2){
				_temp = StaticVariables.currentTheme+1;
                _temp = StaticVariables.unlockedLevels[_temp,0] = 1;
			}
		}
		for(int i =0;i < 3;i++){
			for(int j=0;j < 5;j++){
				_data = _data + StaticVariables.unlockedLevels[i,j]+"_";
				// Each pass overwrites the key, so the last write, after all fifteen entries,
				// holds the full string.
				PlayerPrefs.SetString("UnlockedLevels" ,_data);
			}
		}
	}
	
}
