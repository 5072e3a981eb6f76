/*
 * Lets the player pick a placed piece with the mouse, then drag it or turn it about z with a
 * floating handle, which follows the piece. Each frame, Update first handles a left-button release
 * (reset handle state and plane alpha, lower TutorialCheck.Deadpoint, advance tutorial steps),
 * then a press (bottom strip, delete box, raycast selection, choice of rotate or translate), then
 * applies the active rotate or translate drag. The handle, the picked piece and the drag flags are
 * shared through static fields with MainView, TutorialCheck, TestInventory and RTCameraController.
 * While the tutorial runs, HelpCount decides which clicks and pieces are accepted.
 */
using System.Collections.Generic;
using UnityEngine;

public class RTController : MonoBehaviour {
	
	/// <summary>
	/// Pieces the selection raycast may pick; TestInventory adds each piece it spawns here.
	/// </summary>
	public static List<GameObject> InventortList = new List<GameObject>();
	
	
	private GameObject RTcontrollers;

	/// <summary>
	/// The press handler clears currentSelectedObject and selectedObject before each raycast, so
	/// they hold only the piece hit by the latest press.
	/// </summary>
	public static GameObject currentSelectedObject = null;

	/// <summary>
	/// Unlike selectedObject, this is never cleared on a press, so rotate and translate keep acting
	/// on the last piece picked.
	/// </summary>
	public static GameObject highLightedObject = null;

	/// <summary>
	/// True while the handle is shown over a piece; every place that parks the handle at x = -200
	/// also sets this false.
	/// </summary>
	public static bool ControllerOnScreen = false;


	private bool isVisible;
	private bool isRotating;
	private bool isTranslating;
	/// <summary>
	/// Angle added to the mouse angle while rotating, set on the press so the piece does not jump
	/// to the cursor direction.
	/// </summary>
	private float rotoffset;
	/// <summary>
	/// World-space gap between the piece and the cursor at the press, kept so the piece moves with
	/// the grab point and does not snap its centre to the cursor.
	/// </summary>
	private Vector2 transOffset;
	
	
	private bool thisSelected;
	private float rotX;
	private float rotY;
	
	
	private Ray ray ;
	
	private RaycastHit rayinfo;
	
	private Vector3 angleVector;
	
	private GameObject clsoobtn;
	
	private bool SnapOn = true;
	
	public static GameObject mee;
	
	
	
	private Vector3 prevPosition;
	public static GameObject selectedObject = null;
	public static bool MouseRealsedNow = false;
	
	private Vector3[] SelectedObjectVertices;
	private Vector3 currentObjectVertices;
	
	private GameObject prevObject;
	
	
	private float objMinY = -5.20f;
	
	void  Start (){
		
		// x = -200 is the parking spot used whenever the handle is hidden.
		transform.position = new Vector3(-200,0,0);
		ControllerOnScreen = false;
		
	}

	
	void Update () {
		if(SnapOn && selectedObject){
			prevPosition = selectedObject.transform.position;
		}
		
		// In test mode the handle is parked and no input is handled at all.
		if(MainView.nowinTestMode){
			transform.position = new Vector3(-200,0,-3);
			ControllerOnScreen = false;
			return;
		}
		
		if(Input.GetMouseButtonUp(0)) {
			GameObject.Find("Soundmanager").SendMessage("Stopsound");
			thisSelected = false;
			isRotating = false;
			isTranslating = false;
			
			rotoffset = 0;
			
			// Both handle planes return to 0.3 alpha on release; a press raises the one being used
			// to 0.8.
			GameObject clsoobtn = GameObject.Find("TranslatingPlane");
			Color col =  clsoobtn.transform.gameObject.renderer.material.color;
			col.a = 0.3f;
			clsoobtn.transform.gameObject.renderer.material.color = col;
			
			clsoobtn = GameObject.Find("RotatingPlane");
			col =  clsoobtn.transform.gameObject.renderer.material.color;
			col.a = 0.3f;
			clsoobtn.transform.gameObject.renderer.material.color = col;			
			
			MouseRealsedNow = true;
			
			
			// Deadpoint is kept at least 5 units below the released piece: a piece dropped at y =
			// -8 with Deadpoint -10 gives -13, which replaces -10.
			if(selectedObject != null ){
				if(selectedObject.transform.position.y - 5 < TutorialCheck.Deadpoint){
					TutorialCheck.Deadpoint = selectedObject.transform.position.y - 5;
					print(selectedObject.transform.position.y + " kill point");
					
				}
				
				
			}
			
			//Testing over object for tutorial
			if(TutorialCheck.inTutorialMoode){
				if(TutorialCheck.HelpCount == 1){
					// gameObject is the handle, which sits on the dragged piece, so this checks
					// whether the piece was dropped inside the box x 4.5 to 6.6, y -5.7 to -4.5.
					if(gameObject.transform.position.x >= 4.5 && gameObject.transform.position.x <= 6.6 && gameObject.transform.position.y <= -4.5 && gameObject.transform.position.y >= -5.7 ){
						TutorialCheck.HelpCount ++;
						TutorialCheck.mee.MainPopUp.texture      = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
						TutorialCheck.mee.helpArrow.guiTexture.enabled = true;
						TutorialCheck.mee.helpArrow.guiTexture.texture = TutorialCheck.mee.Arrowdirection[0];
						TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.67f,0.62f,0);
						
						print(" objectmatched  ");
						
					}
				}else if(TutorialCheck.HelpCount == 2){
					
					// Step 2 advances on any release, with no position test.
					TutorialCheck.mee.helpArrow.guiTexture.enabled = false;
					TutorialCheck.HelpCount ++;
					TutorialCheck.mee.MainPopUp.texture      = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
					
				}else if(TutorialCheck.HelpCount == 5 ){
					
					if(gameObject.transform.position.x >= 16f && gameObject.transform.position.y <= -3.2f && gameObject.transform.localEulerAngles.z > 16){
						print("entering  ");
						TutorialCheck.HelpCount ++;
						TutorialCheck.mee.MainPopUp.texture      = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
						
					}
					
					
				}else if(TutorialCheck.HelpCount == 6) {
					
					TutorialCheck.mee.helpArrow.guiTexture.enabled = true;
					TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.05f,0.71f,0);
					
					TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.3f,-0.01f,0);
					TutorialCheck.mee.helpArrow.guiTexture.texture = TutorialCheck.mee.Arrowdirection[1];
					// Step 6 jumps straight to step 9 and removes the selected piece from
					// MainView.allobjs before destroying it.
					TutorialCheck.HelpCount = 9;
					TutorialCheck.mee.MainPopUp.texture      = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
					
					
					
					TutorialCheck.mee.planess[2].SetActive(false);
					
					MainView.allobjs.Remove(selectedObject);
					Destroy (selectedObject);
					selectedObject = null;
					
					currentSelectedObject = null;
					
					TutorialCheck.mee.MainPopUp.texture      = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
					
				}else if(TutorialCheck.HelpCount == 7) {
					
					if(gameObject.transform.position.x >= 6.5f && gameObject.transform.position.y  <= 0){
						
						TutorialCheck.mee.helpArrow.guiTexture.enabled = true;
						TutorialCheck.mee.helpArrow.guiTexture.texture = TutorialCheck.mee.Arrowdirection[0];
						TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.9f,0.5f,0);
						
						
						
						
						TutorialCheck.HelpCount ++;
						TutorialCheck.mee.MainPopUp.texture      = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
						
						
					}
					
				}
				
			}
			
			
			
		}
		
		if(Input.GetMouseButtonDown(0)) {
			
			// Presses in the bottom strip are ignored: with a 1050 px high screen, 1050 -
			// 1050/1.05 = 50, so presses below y = 50 return here.
			if(Input.mousePosition.y < (Screen.height - Screen.height/1.05f)){
				return;
			}
			
			MouseRealsedNow = false;
			
			
			var my2    	= MainView.closeBtnBox.x + 50;
			
			
			// Flips y to GUI coordinates (origin at top left) so it can be tested against
			// closeBtnBox, a 50 by 50 box.
			var my23    = new Vector2( Input.mousePosition.x , Screen.height - Input.mousePosition.y );
			
			
			if(Input.mousePosition.x >= MainView.closeBtnBox.x && Input.mousePosition.x <= my2 && my23.y >= MainView.closeBtnBox.y && my23.y <= (MainView.closeBtnBox.y + 50) ){
				
				GameObject.Find("Soundmanager").SendMessage("Checksound",1);
				
				print("clicked on delete object .. deleted");
				// In the tutorial, deleting only works at step 8; outside it the selected piece is
				// removed from MainView.allobjs and destroyed.
				if(TutorialCheck.inTutorialMoode){
					
					if(TutorialCheck.HelpCount == 8) {
						
						TutorialCheck.mee.helpArrow.transform.position = new Vector3(0.29f,-0.01f,0);
						TutorialCheck.mee.helpArrow.guiTexture.texture = TutorialCheck.mee.Arrowdirection[1];
						TutorialCheck.HelpCount ++;
						
						
						TutorialCheck.mee.MainPopUp.texture      = TutorialCheck.mee.allTextures[TutorialCheck.HelpCount];
						
						
						TutorialCheck.mee.planess[2].SetActive(false);
						
						MainView.allobjs.Remove(selectedObject);
						Destroy (selectedObject);
						selectedObject = null;
						
						currentSelectedObject = null;
						
					}
					
				}else{
					
					if(selectedObject.name == "BoxBiglThin"){
						// Deleting this piece stores the current Playerpos position in
						// triggercheck.savepos.
						triggercheck.savepos = GameObject.Find("Playerpos").transform.position;    
					}
					
					
					
					
					MainView.allobjs.Remove(selectedObject);
					Destroy(selectedObject);
					selectedObject = null;
					print(" removing rt controller");
				}
				
			}
			
			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			// Outside the tutorial, and at tutorial steps other than 1, 5, 7 and 8, the selection
			// is cleared before the raycast, so a press on nothing deselects; at those four steps
			// the previous selection survives.
			if(TutorialCheck.inTutorialMoode && TutorialCheck.HelpCount != 1 && TutorialCheck.HelpCount != 5 && TutorialCheck.HelpCount != 7 && TutorialCheck.HelpCount != 8){
				currentSelectedObject = null;	
				selectedObject  = null;
				Inventory.point = new Vector2(0,0);
			}else if(!TutorialCheck.inTutorialMoode){
				
				
				currentSelectedObject = null;	
				selectedObject  = null;
				
				
				Inventory.point = new Vector2(0,0);
				
			}
					
			
			// A hit selects only when it is one of InventortList's pieces; the handle planes
			// themselves are not in the list, so hitting them leaves highLightedObject unchanged.
			if(Physics.Raycast(ray , out rayinfo, float.PositiveInfinity)){
	
				for(var i = 0 ; i < InventortList.Count; i ++){
	
					if(InventortList[i] == rayinfo.transform.gameObject){
	
						currentSelectedObject = InventortList[i];
						
						highLightedObject = currentSelectedObject;
						
						selectedObject = currentSelectedObject;
						
						
						
						break;
	
					}
	
				}
	
			}
			
			
			// No hit, or a hit on one of these two named objects, hides the handle and hands the
			// view back to the camera slider, except at tutorial steps 1, 5, 7 and 8.
			if(rayinfo.transform == null || rayinfo.transform.name == "Plane003" || rayinfo.transform.name == "Crash"){
				
				print(TutorialCheck.inTutorialMoode + " removing rt controller  aaa  " + TutorialCheck.HelpCount);
				
				if(TutorialCheck.inTutorialMoode){
					
					if(TutorialCheck.HelpCount == 1 || TutorialCheck.HelpCount == 5 || TutorialCheck.HelpCount == 8 || TutorialCheck.HelpCount == 7){
						return;
					}
					
				}
				
				
				transform.position = new Vector3(-200,0,-3);
				ControllerOnScreen = false;
				
				isRotating = false;
				isTranslating = false;
				
				RTCameraController.me.cameraSliderOnn = true;
				
				
				// Shows again every GUI texture under Playarecontrols.
				foreach (Transform child in GameObject.Find("Playarecontrols").transform){
					
					GameObject ko = child.gameObject;
					
					ko.guiTexture.enabled = true;
					
				}
				
			}else{
				
				// Each tutorial step accepts only its own piece: Curve90 at step 1,
				// One4CircleSmall at step 5, BoxBiglThin at step 7; step 8 returns without
				// clearing the selection, and other steps past 1 clear it.
				if(TutorialCheck.inTutorialMoode){
					if(TutorialCheck.HelpCount == 1){
						if(selectedObject.name != "Curve90"){
							return;
						}
					}else if(TutorialCheck.HelpCount == 5){
						print(selectedObject.name   + " aaaaaaaaaa");
						if(selectedObject.name != "One4CircleSmall"){
							return;
						}
					}else if(TutorialCheck.HelpCount == 7){
						if(selectedObject.name != "BoxBiglThin"){
							
							print(" clicks not to work in 7");
							currentSelectedObject = null;
							selectedObject  = null;
							return;
						}
					}else if(TutorialCheck.HelpCount == 8){
						print("return with out null");
						return;
						
					}else if(TutorialCheck.HelpCount > 1){
						print(" clicks not to work");
						
						currentSelectedObject = null;	
						selectedObject  = null;
						return;
					}
					
					
				}
				
				
				
				
				
				// While a piece is being handled, the camera slider is switched off.
				RTCameraController.me.cameraSliderOnn = false;
				print(rayinfo.transform.name + " ofing camera: " + TutorialCheck.HelpCount);
				
				if(highLightedObject && rayinfo.transform.name == "RotatingPlane"){
					
					selectedObject = highLightedObject;
					
					Color col =  rayinfo.transform.gameObject.renderer.material.color;
					col.a = 0.8f;
					rayinfo.transform.gameObject.renderer.material.color = col;
					
					Vector3 initPos = Camera.main.WorldToScreenPoint (gameObject.transform.position);
					Vector3 pos = Input.mousePosition;
					
					var angle = Mathf.Atan2(pos.y - initPos.y, pos.x - initPos.x);
					angle *= Mathf.Rad2Deg;
					
					float DD = 0;
					// DD is the cursor's clockwise angle from the +x axis: a mouse angle of 30
					// gives 330 and -30 gives 30, so rotoffset = DD + the piece's current z.
					if(angle < 0.0f){
						
						DD = angle * (-1);
						
					}else{
						
						DD = 360 - angle ;	
					}
					
					// For example, with the cursor at 30 degrees and the piece at z = 10,
					// rotoffset = 330 + 10 = 340.
					rotoffset = DD +   highLightedObject.transform.eulerAngles.z;
					
					ControllerOnScreen = true;
					
					isRotating = true;
					
				}else{
			         
					// Translation starts when the press hits either the highlighted piece itself
					// or the handle's TranslatingPlane; any other hit on a non-listed object hides
					// a shown handle.
					if(highLightedObject && (rayinfo.transform == highLightedObject.transform || rayinfo.transform.name == "TranslatingPlane")){
						
						
						
						GameObject.Find("Soundmanager").SendMessage("Checksoundloop",2);
						
						
						selectedObject = highLightedObject;
						
						// Distance along z from camera to piece, so ScreenToWorldPoint maps the
						// cursor onto the piece's depth plane.
						var screenPoint  = highLightedObject.transform.position.z - Camera.main.transform.position.z;
						var offset1     = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint);	
						var curPosition = Camera.main.ScreenToWorldPoint(offset1);
						
						transOffset.x		= highLightedObject.transform.position.x - curPosition.x;
						transOffset.y		= highLightedObject.transform.position.y - curPosition.y;
						
						
						
						
						
						
						isTranslating = true;
						
						// The handle takes the piece's rotation so its planes line up with it.
						this.transform.eulerAngles = highLightedObject.transform.eulerAngles;
						
						
						var clsoobtn = this.transform.Find("TranslatingPlane");
						
						
						
						
						
						
						Color col =  clsoobtn.gameObject.renderer.material.color;
						col.a = 0.8f;
						clsoobtn.gameObject.renderer.material.color = col;
						
						
						ControllerOnScreen = true;
					}
					else if(ControllerOnScreen){
						
						transform.position = new Vector3(-200,0,-3);
						ControllerOnScreen = false;

						isRotating = false;
						isTranslating = false;
						
						RTCameraController.me.cameraSliderOnn = true;
					}
					
					
				}
				
				
				
				
				
				
			}
			
			
			
			
			
		}
		
		
		
		
		if(isRotating) {
			GameObject.Find("Soundmanager").SendMessage("Checksoundloop",3);
			
			Vector3 initPos = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Vector3 pos = Input.mousePosition;
			
			var angle = Mathf.Atan2(pos.y - initPos.y, pos.x - initPos.x);
			angle *= Mathf.Rad2Deg;
			
			float DD = 0;
			// Negative mouse angles are mapped into 0 to 360, matching the press formula; the
			// result is the start z plus how far the cursor has turned: from the earlier example,
			// a cursor at 45 gives 45 + 340 = 385, that is 25, a turn of 15 degrees.
			if(angle < 0.0f){
				
				DD = angle * (-1);
				angle = 360 - DD ;
			}
			
			// Only z follows the mouse; x and y come from rotX and rotY.
			angleVector = new Vector3(rotX ,rotY, angle );
			angleVector.z += rotoffset;
			
			
			this.gameObject.transform.eulerAngles = angleVector;
			
			highLightedObject.transform.localEulerAngles = angleVector;
			
			
		}
		
		if(isTranslating) {
			
			
			
			if(TutorialCheck.inTutorialMoode){
				
				TutorialCheck.mee.helpArrow.enabled = false;
				
			}
			
			// Below y = -2205 the handle and piece are pinned to that height instead of following
			// the cursor.
			if(this.gameObject.transform.position.y < -2205){
				this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x , -2205 , this.gameObject.transform.position.z );
				highLightedObject.transform.position = this.gameObject.transform.position;
			}else{
				
				try{
					
					var screenPoint     = highLightedObject.transform.position.z - Camera.main.transform.position.z;
					var offset      = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint);
					var curPosition = Camera.main.ScreenToWorldPoint(offset);
					
					// The piece is put back at z = 0 each frame, and the handle follows it.
					highLightedObject.transform.position = new Vector3( transOffset.x + curPosition.x ,transOffset.y + curPosition.y , 0 );
					
					this.gameObject.transform.position = highLightedObject.transform.position;
					
				}catch(MissingReferenceException){
					
					print("running in catch");
					
					transform.position = new Vector3(-200,0,-3);
					ControllerOnScreen = false;
					
					isRotating = false;
					isTranslating = false;
					
					
					
					print("object making null section: " + rayinfo);
					RTCameraController.me.cameraSliderOnn = true;
					
				}
			}
			
			
		}
		
		
		
		
		
	}
	
	
	
}
