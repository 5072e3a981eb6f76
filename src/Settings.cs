/*
 * Shows and toggles the sound state: the icon mirrors StaticVariables.soundPlaying, and a click
 * flips it, sets the volume to 1 or 0 and applies it to AudioListener at once.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public GUITexture _targetTexture;
	
	public Texture _soundON;
	public Texture _soundOFF;
	
	// Use this for initialization
	void Start () {
	
		if(!StaticVariables.soundPlaying)
		{
			_targetTexture.texture = _soundOFF;
		}
		else
		{
			_targetTexture.texture = _soundON;
		}
		
	}
	
	public void SoundClicked()
	{
		if(!StaticVariables.soundPlaying)
		{
			StaticVariables.soundPlaying = true;
			
			StaticVariables.volume = 1;
			
			_targetTexture.texture = _soundON;
		}
		else
		{
			StaticVariables.soundPlaying = false;
			
			StaticVariables.volume = 0;
			
			_targetTexture.texture = _soundOFF;
		}
		
		AudioListener.volume = StaticVariables.volume;
	}
	
	

	public void UnlockAllLevels()
	{
		// Overwrites the saved UnlockedLevels string with sixteen "1" tokens, each followed by an
		// underscore.
		PlayerPrefs.SetString("UnlockedLevels","1_1_1_1_1_1_1_1_1_1_1_1_1_1_1_1_");
	}
}
