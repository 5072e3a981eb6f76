/*
 * Cycles through three themes whose index is kept in StaticVariables.currentTheme, showing only
 * the matching name texture. This object drifts on a looping 30-second tween toward x 230. A next
 * or back press stops the drift and plays the first child's particles; half a second later
 * Completed moves the object 500 units down for next or up for back, and restarts the drift. The
 * arrows slide one unit out of or into view at the ends of the range.
 */
using UnityEngine;

public class WorldThemeSelction : MonoBehaviour {

	
	public GUITexture[] _themeNames;
	
	public GUITexture _next;
	
	public GUITexture _back;
	
	bool canPress;
	
	bool cangoBack;
	bool cangoNext;
	

	float y;
	
	public GameObject _batParticel;
	void Start () {
		
		// Theme 0 comes first, so the back arrow starts slid off to the left.
		iTween.MoveTo(_back.gameObject,iTween.Hash("x", _back.transform.position.x - 1.0f));
		
		StaticVariables.currentTheme = 0;

		cangoBack = false;
		cangoNext = true;
		canPress = true;
		
		_themeNames[1].enabled = false;
		_themeNames[2].enabled = false;
		
		// Replaces any inspector value with the first child, which must carry a particle system.
		_batParticel = transform.GetChild(0).gameObject;
		
		_batParticel.particleSystem.Stop();
		
		iTween.MoveTo(this.gameObject,iTween.Hash("x", 230,"time",30,"islocal",false, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
	}
	
	public void ChangeToNext()
	{
		if(canPress)
		{
			
			_batParticel.particleSystem.Play();
			
			canPress = false;
		
		
		if(StaticVariables.currentTheme < 2)
		{
			_themeNames[StaticVariables.currentTheme].enabled = false;
			
			StaticVariables.currentTheme++;
			
			_themeNames[StaticVariables.currentTheme].enabled = true;
			
			// The target y comes from the current position, so y 300 becomes -200; at the last
			// theme y is left as it was, and Completed reuses the earlier value.
			y = transform.position.y - 500;
		}
		
			iTween.Stop(this.gameObject);
			
		Invoke("Completed",0.5f);
		
		if(!cangoBack)
		{
			cangoBack = true;
			
			iTween.MoveTo(_back.gameObject,iTween.Hash("x", _back.transform.position.x + 1.0f, "easeType", iTween.EaseType.linear));
		}
		
		
		if(StaticVariables.currentTheme == 2)
		{
			cangoNext = false;
			
			iTween.MoveTo(_next.gameObject,iTween.Hash("x", _next.transform.position.x + 1.0f, "easeType", iTween.EaseType.linear));
		}
	}
	}
	
	public void ChangeToBack()
	{
		if(canPress)
		{
			
			_batParticel.particleSystem.Play();
			
			canPress = false;
		
		if(StaticVariables.currentTheme > 0)
		{
			_themeNames[StaticVariables.currentTheme].enabled = false;
			
			StaticVariables.currentTheme--;
			
			_themeNames[StaticVariables.currentTheme].enabled = true;

			y = transform.position.y + 500;
		}
		
			iTween.Stop(this.gameObject);

		Invoke("Completed",0.5f);
		
		if(!cangoNext)
		{
			cangoNext = true;
			
			iTween.MoveTo(_next.gameObject,iTween.Hash("x", _next.transform.position.x - 1.0f, "easeType", iTween.EaseType.linear));
		}
		
		
		if(StaticVariables.currentTheme == 0)
		{	
			
			cangoBack = false;
			
			iTween.MoveTo(_back.gameObject,iTween.Hash("x", _back.transform.position.x - 1.0f, "easeType", iTween.EaseType.linear));
			
		}
		
		
		
			
		}
		
	}
	
	
	 
	/// <summary>
	/// x is reset to 60 each time, so every theme starts its drift from the same point.
	/// </summary>
	void Completed()
	{
		transform.position = new Vector3(60,y,transform.position.z);
		
		_batParticel.particleSystem.Stop();
		
		iTween.MoveTo(this.gameObject,iTween.Hash("x", 230,"time",30,"islocal",false, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
		
		
		canPress = true;
	}
}
