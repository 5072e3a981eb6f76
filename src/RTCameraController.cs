/*
 * Pans the main camera when the pointer is dragged in the editor, moving it against the pointer at
 * 0.01 world units per pixel. On release, the last frame's movement carries on as a glide that
 * loses 10% of its speed each frame. The camera is held at or above XLimit and YLimit. Setting
 * cameraSliderOnn stops any glide, starts the drag afresh from the current pointer position, and
 * turns panning on or off.
 */
using UnityEngine;


public class RTCameraController : MonoBehaviour {
	bool mouseDown;
	
	float initx;
	float currentx;
	float currenty;
	
	float inity;
	float xdiff;
	float ydiff;
	
	float XoutSpeed;
	float YoutSpeed;
	
	public float YLimit=-10;
	public float XLimit;
	bool cameraSliderOn=true;
	
	/// <summary>
	/// World units moved per pixel of drag; a 30-pixel move shifts the camera 0.3.
	/// </summary>
	float moveOffset = 0.01f;

	public static RTCameraController me;
	void Start () {
		me = this;
	}

	/// <summary>
	/// Setting this clears speeds and deltas, so turning panning back on never replays an old drag.
	/// </summary>
	public bool cameraSliderOnn
	{
		set
		{
			XoutSpeed=YoutSpeed=0;
			xdiff=ydiff=0;
			
			initx=inity=0;
			initx=currentx=Input.mousePosition.x;
			inity=currenty=Input.mousePosition.y;
			cameraSliderOn = value;
		
		
		}
	}
	
	/// <summary>
	/// Shows the tutorial page for the current HelpCount in the main popup.
	/// </summary>
	void swipedit() {
		TutorialCheck.mee.MainPopUp.texture = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
		print(TutorialCheck.HelpCount + " count num");
	}
	
	void Update () {
		if(cameraSliderOn){
			// A drag starts only outside test mode and while the editor is not paused, but
			// releasing always ends it.
			if(Input.GetMouseButtonDown(0) && !MainView.nowinTestMode && !Editortarget.ispaused){
				mouseDown=true;
				initx=Input.mousePosition.x;
				inity=Input.mousePosition.y;
				
			}
			
			if(Input.GetMouseButtonUp(0)){
				// The glide speed comes from the last frame's delta; a 20-pixel move gives 0.2 per
				// frame, then 0.18, then 0.162.
				XoutSpeed=xdiff*moveOffset;
				YoutSpeed=ydiff*moveOffset;
				mouseDown=false;
				xdiff=ydiff=0;
			}
			
			if(mouseDown){
				currentx=Input.mousePosition.x;
				currenty=Input.mousePosition.y;
				xdiff=currentx-initx;
				ydiff=currenty-inity;
				
				
				// Resets the start point each frame, so the delta is per frame and not measured
				// from the press.
				initx=currentx;
				inity=currenty;
				
				
				float changedx=Camera.main.transform.position.x - (xdiff)*moveOffset;
				// A step that would reach XLimit or go below it snaps the camera to XLimit
				// instead.
				if(changedx>XLimit){
					Camera.main.transform.position -= new Vector3((xdiff)*moveOffset,0,0);
					// At tutorial step 3 the first successful horizontal pan shows the help arrow
					// and moves the step on, and the popup changes one second later.
					if(TutorialCheck.inTutorialMoode && TutorialCheck.HelpCount == 3) {
						TutorialCheck.mee.helpArrow.guiTexture.enabled = true;
						TutorialCheck.mee.helpArrow.gameObject.transform.position = new Vector3(0.27f,0.71f,0f);
						TutorialCheck.HelpCount++;
						Invoke("swipedit",1f);
					}
				}else{
					print("swipeee  "+transform.position.x);
					Camera.main.transform.position=new Vector3((XLimit),Camera.main.transform.position.y,Camera.main.transform.position.z);
				}
				
				
				float changedy=Camera.main.transform.position.y - (ydiff)*moveOffset;
				if(changedy>YLimit){
					Camera.main.transform.position -= new Vector3(0,(ydiff)*moveOffset,0);
				}else{
					Camera.main.transform.position=new Vector3(Camera.main.transform.position.x, YLimit,Camera.main.transform.position.z);
					
				}
				
				
			}
			else{
				
				
				Camera.main.transform.position -= new Vector3(XoutSpeed,0,0);
				XoutSpeed*=0.9f;
				
				Camera.main.transform.position -= new Vector3(0,YoutSpeed,0);
				YoutSpeed*=0.9f;
				// While gliding, the y limit applies only outside test mode while the x limit
				// always applies, and hitting either limit stops motion on that axis.
				if(Camera.main.transform.position.y<YLimit  && !MainView.nowinTestMode){
					Camera.main.transform.position=new Vector3(Camera.main.transform.position.x, YLimit,Camera.main.transform.position.z);
					YoutSpeed=0;
				}
				
				
				if(Camera.main.transform.position.x<(XLimit)){
					Camera.main.transform.position=new Vector3((XLimit),Camera.main.transform.position.y,Camera.main.transform.position.z);
					XoutSpeed=0;
				}
				
			}
			
			
		}
		
	}
	
}
