/*
 * Swaps the accelerate, brake and sound GUITexture images between pressed and released states on
 * request, and sizes the coin and time text to the screen width. Start tags the accelerate and
 * brake textures DontSelect and picks the sound image from StaticVariables.soundPlaying.
 */
using UnityEngine;



public class ControllerTextures : MonoBehaviour 
{
	public GUITexture targetAccel, targetBreak,targetSound;
	
	public Texture _accelDown,_accelUp;
	public Texture _breakDown,_breakUp;
	public Texture _soundDown,_soundUp;
		
	public GUIText _coinText,_timeText;
	
	// Use this for initialization
	void Start () 
	{
		SetFontSize();
		
		targetAccel.tag = "DontSelect";
		targetBreak.tag = "DontSelect";
		
		
		if(!StaticVariables.soundPlaying){
			targetSound.texture =_soundDown;			
		}else{
			targetSound.texture =_soundUp;
		}	
	}
	
	public void AccelUp()
	{
		targetAccel.texture = _accelUp;
	}
	
	public void AccelDown()
	{
		targetAccel.texture = _accelDown;
	}
	public void BreakUp()
	{
		targetBreak.texture = _breakUp;
	}
	public void BreakDown()
	{
		targetBreak.texture = _breakDown;
	}
	
	
	
	/// <summary>
	/// Both sound methods write 1 or 0 to StaticVariables.volume and then to AudioListener.volume.
	/// </summary>
	public void SoundOn()
	{
		targetSound.texture =_soundUp;
		StaticVariables.volume = 1;
		AudioListener.volume = StaticVariables.volume;
		
	}
	
	public void SoundOff()
	{
		targetSound.texture =_soundDown;
		StaticVariables.volume = 0;
		AudioListener.volume = StaticVariables.volume;
		
	}
	
	
	void SetFontSize()
	{
		// Integer division by 64 gives, for example, 20 on a 1280-pixel-wide screen.
		_coinText.fontSize = System.Convert.ToInt32(Screen.width / 64);
		_timeText.fontSize = System.Convert.ToInt32(Screen.width / 64);
	}
	
}
