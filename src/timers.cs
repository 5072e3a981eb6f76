using UnityEngine;

public class timers : MonoBehaviour {

	string timedis;
	
	float sec;
	int min;
	int hou;
	public static GUIText displaytimer;
	TextMesh text;
	public bool startime;
	// Use this for initialization
	void Start () {
			displaytimer = GameObject.Find("CountDowntimer").guiText;
			displaytimer.fontSize = Screen.width/60;
			text = gameObject.GetComponent<TextMesh>();
			// Counts down from 23:59:60.
			sec =60;min =59;hou =23;
	}

	void Awake()
	{
				// Kept across scene loads so the countdown is not reset by menu changes.
				DontDestroyOnLoad(gameObject);
				DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(startime)
		{
	
				// Frame-time based, so the count pauses whenever startime is false.
				sec-= Time.deltaTime;
				
				// Seconds roll over once they run out, the overshoot carried into the next minute.
				if(sec <= 0){
						sec+=60;
						min = min - 1;
						
				}
				
				// Minutes roll over to 60 and take an hour; hours have no lower bound.
				if(min == 0){
						min = 60;
						hou = hou -1;
				}
				
				
					// Fields are not zero-padded, so 5 minutes shows as "5", not "05".
					timedis  = hou.ToString()+":"+ min.ToString()+":"+Mathf.Floor(sec).ToString();
				print(timedis+"   timedis");
				displaytimer.text = timedis;
	
		}
		
	}

	

}
