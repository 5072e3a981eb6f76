/*
 * Makes an object pulse with iTween. Start tweens its scale to a small negative target and fades
 * it to full alpha. From then on youBlink1 and youBlink2 call each other every second, easing the
 * scale elastically between zero and a small negative target without end.
 */
using UnityEngine;

public class Pingpong : MonoBehaviour {
	
	
	
	void Start () {
		iTween.ScaleTo(this.gameObject, iTween.Hash("x",-0.08,"y",-0.04,"time",0.5,"delay",0f,"easetype","linear"));
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1,"time",0.5,"delay",0f,"easetype","linear"));
		Invoke ("youBlink1", 1f);
	}
	
	void OnComplete () {
		iTween.ScaleTo(this.gameObject, iTween.Hash("x",0,"y",0,"z",0,"time",0.8f,"delay",1f,"easetype","easeOutElastic"));
		iTween.FadeTo (this.gameObject, iTween.Hash("alpha",1f, "time",0.2f, "delay",1f, "easetype","easeincubic"));
	}
	void OnComplete1 () {
		iTween.ScaleTo(this.gameObject, iTween.Hash("x",0,"y",0,"z",0,"time",0.8f,"delay",1f,"easetype","easeOutElastic"));
		iTween.FadeTo (this.gameObject, iTween.Hash("alpha",1f, "time",0.2f, "delay",1f, "easetype","easeincubic"));
	}
	
	/// <summary>
	/// Each scale tween lasts 2 s but the next one starts after 1 s, so a new tween begins while
	/// the last is still running.
	/// </summary>
	void youBlink1 () {
		iTween.ScaleTo(this.gameObject, iTween.Hash("x",0,"y",0,"z",0,"time",2,"delay",0f,"easetype","easeOutElastic"));
		Invoke ("youBlink2", 1f);
	}
	
	void youBlink2 () {
		iTween.ScaleTo(this.gameObject, iTween.Hash("x",-0.02,"y",-0.01,"z",0,"time",2,"delay",0f,"easetype","easeOutElastic"));
		Invoke ("youBlink1", 1f);
	}
	
	void Update () {
	}
	
	
}
