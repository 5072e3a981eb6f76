/*
 * Loading screen that waits two seconds and then, each frame, picks a destination. Before the menu
 * has loaded it picks Menu, for a locked level LevelSelection, and otherwise the theme's level
 * scene: theme 1, level 2 gives "Theme2_Level3". It loads the destination once the scene has fully
 * streamed in.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{

    string _themeName, _loadLevelName;
    /// <summary>
    /// Static, so it is reset on enable and again in Start before the delayed After sets it.
    /// </summary>
    private static bool load;


	void OnEnable(){
		load = false;
	}
	
    void Start()
    {
        
		if(StaticVariables.currentTheme == 0){
			_themeName = "Theme1_Level";
		}
		if(StaticVariables.currentTheme == 1){
			_themeName = "Theme2_Level";
		}
		if(StaticVariables.currentTheme == 2){
			_themeName = "Theme3_Level";
		}
		load = false;
        // A fail screen leaves time stopped; the wait below needs it running.
        Time.timeScale = 1;
        Invoke("After", 2f);
    }
    void After()
    {
        Debug.Log("LevelName" + _loadLevelName);
        load = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (load)
        {
            if (StaticVariables.menuLoaded)
            {
                if (StaticVariables.unlockedLevels[StaticVariables.currentTheme, StaticVariables.levelNumber] == 1)

                {

                    _loadLevelName = _themeName + (StaticVariables.levelNumber + 1);
                }
                else
                {
                    _loadLevelName = "LevelSelection";
                }
            }
			else{
				_loadLevelName = "Menu";
			}
			
			// Progress of 1 means the scene's data is available; until then the check repeats next
			// frame.
			if(Application.GetStreamProgressForLevel(_loadLevelName) == 1){
			    Application.LoadLevel(_loadLevelName);	
			}
		
        }
    }
    void LoadLevelAfter()
    {
    }
}
