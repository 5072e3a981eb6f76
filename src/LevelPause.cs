/*
 * Pause-screen component holding references to its buttons; its only logic sets firstTime on the
 * first enable.
 */
using UnityEngine;

//Level_Pause
public class LevelPause : MonoBehaviour
{
    public GameObject _home, _replay, _moregames,_sound;

    private float _homeX, _replayX, _moreGamesY,_soundX;
    private float tempAlpha;
    private bool firstTime;
    void OnEnable()
    {       
		if(firstTime){
	
        }
        else{			
			firstTime = true;
		}
	}
	
	
	void OnDisable(){
	
	}
}
