/*
 * Resizes every child GUITexture once at Start to fit the screen. Textures tagged bg fill the
 * whole screen. The others stay centred and are scaled from their authored size against a 1280
 * wide reference. The helper methods pass their results to one another through shared fields.
 */
using UnityEngine;

public class FixItFit : MonoBehaviour {
	public GameObject verticalslider;
	private GUITexture[] verticaltextures;
	private GUITexture[] allscreens;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

	// Use this for initialization
	void Start () {

verticaltextures= verticalslider.transform.GetComponentsInChildren<GUITexture>();
		allscreens = this.transform.GetComponentsInChildren<GUITexture>();
		resolutionIndependent ();
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void resolutionIndependent(){
					 
				foreach(GUITexture dd in allscreens)
				{
			if(dd.gameObject.tag != "bg"){
				// The ratios reduce to width Screen.width*w/1280 and height Screen.width*h/1280.
				// For example, w 128, h 64 and Screen.width 1920 give a 192 by 96 inset at offset
				// (-96, -48).
				buttoncalculations(dd.pixelInset.width,dd.pixelInset.height,1280f,480f);
				dd.pixelInset=new Rect(-(Screen.width/ydashval)/2, -(Screen.width/zval)/2, (Screen.width/ydashval), (Screen.width/zval));
					}else{
				
				dd.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height) ;
			}
				}
					}

	void xfun(float buttonwidth , float buttonheight){

xval=buttonwidth/buttonheight;	
	}
	void xdashfun (float buttonwidth , float pageres,float minscreen) {
	  
		xdashval=  buttonwidth * minscreen /  pageres;
	
	}
	void ydashfun(float minscreen, float xdashval ){
	 
		ydashval = minscreen/xdashval;
	}
	void zfun(){
		zval=xval*ydashval;
	}
/// <summary>
/// Order matters here, because each step reads the field that the step before it wrote.
/// </summary>
void buttoncalculations(float buttonwidth , float buttonheight , float pageres , float minscreen ){

xfun(buttonwidth , buttonheight);
		xdashfun(buttonwidth , pageres,minscreen);
		ydashfun(minscreen,xdashval);
zfun();
		}
	
}
