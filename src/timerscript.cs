/*
 * Draws a yellow minutes:seconds label every GUI pass, sized and placed from the screen width.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour
{		
		int targetseconds;
		int displaySeconds;
		int displayMinutes;
		float countDownSeconds;
		private GUIStyle myStyle = new GUIStyle();		
		string text;
		public Font myFont;		
		public float Xval;
		public float Yval;

		void Start ()
		{
				if (Application.loadedLevelName == "LEVEL_USERS") {
			
				}	
		}
   
		void Update ()
		{
		}
   
		void OnGUI ()
		{
				// style setttings  
				myStyle.font = myFont;
				myStyle.normal.textColor = Color.yellow;
				myStyle.fontSize = Screen.width / 30;
		
		
				// timer formate settting 
				text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
		
				// gui timerscript 
				GUI.Label (new Rect (Screen.width / Xval, Screen.width / Yval, Screen.width / 3.5f, Screen.width / 3.5f), text, myStyle);
		}
}
