/*
 * Shows an optional black overlay on enable or start and hides it on disable, and from the second
 * enable on it restarts each button through CallStart.
 */
using UnityEngine;

public class ButtonAnims : MonoBehaviour {
	public MoveUIBase[] _buttons;
	bool firstTime ;
	public bool blackScreen ;
	public GameObject _blackTexture ;
	void OnEnable () {
		if(blackScreen)
			{
				_blackTexture.renderer.enabled = true;
			}
		// The first OnEnable, which runs before Start, only sets the flag, so buttons are not
		// restarted when the scene loads.
		if(!firstTime)
		{
			firstTime = true ;
		}
		else 
		for(int i = 0 ; i < _buttons.Length ; i ++)
			_buttons[i].CallStart();
	}
	void OnDisable()
	{
		if(blackScreen && _blackTexture != null && _blackTexture.renderer.enabled)
			{
				_blackTexture.renderer.enabled = false;
			}
	}
	void Start () {
		if(blackScreen)
		{
			_blackTexture.renderer.enabled = true;
		}
	}
}
