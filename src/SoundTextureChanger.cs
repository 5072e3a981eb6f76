/*
 * Holds on and off sound textures and a GUI target, and calls ChangeTexture once at Start.
 */
using UnityEngine;

public class SoundTextureChanger : MonoBehaviour {
	public Texture _soundOFF ;
	public Texture _soundON ;
	public GUITexture _target ;
	// Use this for initialization
	void Start () {
		ChangeTexture () ;
	}
	
	public void ChangeTexture()
	{
	}
}
