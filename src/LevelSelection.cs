/*
 * Drives the level-selection screen for the current theme. It shows six image slots in two pages
 * of three that slide in and out with iTween. Level names are dimmed to half alpha when a level is
 * locked in unlockedLevels, and slot 5 is always dimmed.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public GUITexture[] _locks, _levelNames,_targetLevelsImages;
	public Texture[] _T1Images,_T2Images,_T3Images;
	public GUITexture _prev,_next;
	public GUIText[] _text;
	
	Color _Def;
	// Use this for initialization
    void Start()
    {
        // The first name's colour is the full-alpha reference that the locked and unlocked shades
        // are built from.
        _Def = _levelNames[0].color;
		SetLocks();
		SetFontSize();
		// Positions the first page, then hides second-page images until NextLevels shows them.
		PrevLevels();
		_targetLevelsImages[3].enabled = false;
		_targetLevelsImages[4].enabled = false;
		_targetLevelsImages[5].enabled = false;
		_prev.enabled = false;
		SetLevelImages();
        _levelNames[5].color = new Color(_Def.r, _Def.g, _Def.b, _Def.a / 2);
    }
	
	
	void SetLevelImages(){
		
		// Themes 0, 1 and 2 take their six textures from _T1Images, _T2Images and _T3Images.
		for(int i =0;i<6;i++){
			if(StaticVariables.currentTheme == 0){
				_targetLevelsImages[i].texture = _T1Images[i];
			}
			if(StaticVariables.currentTheme == 1){
				_targetLevelsImages[i].texture = _T2Images[i];
			}
			if(StaticVariables.currentTheme == 2){
				_targetLevelsImages[i].texture = _T3Images[i];
			}
		}
		
	}
	
	void SetLocks(){
		for(int i=0;i<5;i++){
			if(StaticVariables.unlockedLevels[StaticVariables.currentTheme,i] == 1){
				_levelNames[i].color = new Color(_Def.r, _Def.g, _Def.b, _Def.a);
			}
			else{
				_levelNames[i].color = new Color(_Def.r, _Def.g, _Def.b, _Def.a / 2);
			}
		}
	}
	
	/// <summary>
	/// Goes on to bike selection only if the chosen level is unlocked; otherwise nothing happens.
	/// </summary>
	public static void CheckLevelUnlockStatus()
    {
        if (StaticVariables.unlockedLevels[StaticVariables.currentTheme,StaticVariables.levelNumber] == 1)
        {
            Application.LoadLevel("BikeSelection");
        }
    }
	
	 void SetFontSize()
    {
        for (int i = 0; i < _text.Length; i++)
        {
			// At 1280 pixels wide this is 32.
			_text[i].fontSize = System.Convert.ToInt32(Screen.width/40);
        }
    }
	
	public void NextLevels()
	{
		
		for(int i =0;i<3;i++){
			_levelNames[i].enabled = false;
   			// Slides first-page images down to y -0.3, each 0.1 seconds after the one before.
   			iTween.MoveTo(_targetLevelsImages[i].gameObject,iTween.Hash("y",-0.3f,"time",0.5f,"easeType",iTween.EaseType.linear,"delay",i*0.1f));
		}
		SetLocks();
		
		for(int i=0;i<3;i++){
			_locks[i].enabled = false;
		}
		
		// Image 3 is hidden only until the first call, so names 3 and 4 are switched on once.
		if(!_targetLevelsImages[3].enabled){
			_levelNames[3].enabled = true;
			_levelNames[4].enabled = true;
		}
		
		for(int i =3;i< 6;i++){
				
			_targetLevelsImages[i].enabled = true;

			// Delays of 0, 0.1 and 0.2 seconds for slots 3, 4 and 5 stagger the second page in.
			iTween.MoveTo(_targetLevelsImages[i].gameObject,iTween.Hash("y",0.3f,"delay",0.1f*i-0.3f));
		}
		
		_prev.enabled = true;
		_next.enabled = false;
	}
	

	public void PrevLevels()
	{
		for(int i=0;i<3;i++){
			_levelNames[i].enabled = true;
			_targetLevelsImages[i].enabled = true;
			iTween.MoveTo(_targetLevelsImages[i].gameObject,iTween.Hash("y",0.3f,"delay",i*0.1f));
		}
		
		for(int i=3; i< 6 ;i++){
			// Moves the second page up to y 1.3 with the same staggered delays.
			iTween.MoveTo(_targetLevelsImages[i].gameObject,iTween.Hash("y",1.3f,"time",0.5f,"easeType",iTween.EaseType.linear,"delay",i*0.1f-0.3f));
		}
		
		
		SetLocks();
		
		_locks[3].enabled = false;
		_locks[4].enabled = false;
		
		_prev.enabled = false;
		_next.enabled = true;
	}
	
	
}
