/*
 * Blinks the attached object forever: every speedtoblink seconds it alternately fades to alpha
 * 0.35 and back to full, with each fade lasting 0.2 seconds.
 */
using UnityEngine;

public class blinkit : MonoBehaviour
{
    public float speedtoblink;
	// Use this for initialization
    void Start()
    {
        Invoke("blink1", speedtoblink);
    }
	
    void blink1() {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.35, "time", 0.2f));
        Invoke("blink2", speedtoblink);
    }
    void blink2()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.2f));
        Invoke("blink1", speedtoblink);
    }
}
