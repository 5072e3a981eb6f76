/*
 * Shows a horizontal strip of 20 piece icons loaded from Resources that the player can drag
 * sideways with momentum, and turns a still hold on an icon into a new piece. Start builds the
 * strip under InventoryDisplay, then Update scrolls it, detects a held click on an icon and clamps
 * its x to between -2 and 0. A spawned piece is named after its icon texture and added to
 * MainView.allobjs and RTController.InventortList, so RTController can then select it by raycast
 * and its name checks match.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestInventory : MonoBehaviour {
	
	public float YPos;
	/// <summary>
	/// Resource paths; icon i is placed at i times itemWidth along the strip.
	/// </summary>
	private List<string> imageName = new List<string>(20);
	private List<Texture2D> imageTexture = new List<Texture2D>(20);
	private float YOutPos = -2f;
	public static bool showInventary = true;
	private bool inventaryPaused;
	
	Texture2D _bigcone, _bomb;
	
	GameObject Item, mainObj;
	List<GameObject> Items = new List<GameObject>(20);
	
	/// <summary>
	/// World units per pixel of drag: a 100 px move shifts the strip by 0.2.
	/// </summary>
	float offset = 0.002f;
	float itemWidth;
	
	bool mouseDown;
	float x_initPos, x_current, x_diff, outSpeed;
	int timeCount;
	bool clicked;
	
	void Start () {
		
		itemWidth = Screen.width * 0.15f;
		mainObj = GameObject.Find("InventoryDisplay");

		imageName.Add("Inventory/BoxBiglThin");
		imageName.Add("Inventory/BoxSmallThin");
		imageName.Add("Inventory/Curve90");
		imageName.Add("Inventory/One4CircleSmall");
		imageName.Add("Inventory/One4Circle");
		imageName.Add("Inventory/Ramp");
		imageName.Add("Inventory/InsideCurve");
		imageName.Add("Inventory/SmallCone");
		
		imageName.Add("Inventory/HalfCircle");
		imageName.Add("Inventory/BoxAngle");
		imageName.Add("Inventory/BoxSmallThick");
		imageName.Add("Inventory/BoxBiglThick");
		
		imageName.Add("Inventory/HalfRamp");
		imageName.Add("Inventory/BigCone");
		imageName.Add("Inventory/CurveConeSmall");
		imageName.Add("Inventory/CurveConeLong");
		
		imageName.Add("Inventory/CircleRotater");
		imageName.Add("Inventory/circle");
		imageName.Add("Inventory/rocket");
		imageName.Add("Inventory/bomb");
		
		
		for(int i=0; i<imageName.Count; i++)
			imageTexture.Add(Resources.Load(imageName[i]) as Texture2D);

		for(int i=0; i<imageName.Count; i++) {
			Item = new GameObject("Item_"+i);
			Item.AddComponent<GUITexture>();
			Item.guiTexture.texture = imageTexture[i];
			// pixelInset sets each icon's pixel size and place, side by side, each 15% of screen
			// width; localScale 0 keeps the texture from also scaling with the transform.
			Item.guiTexture.pixelInset = new Rect(i*itemWidth, 0, itemWidth, itemWidth);
			Item.transform.parent = mainObj.transform;
			Item.transform.localScale = new Vector3(0f, 0f, 0f);
			Item.transform.position = new Vector3(0, 0.80f, 0);
			Items.Add(Item);
		}
		
	}

	void Update () {
		
		if(!inventaryPaused ) {
			
			if(Input.GetMouseButtonDown(0)) {
				mouseDown = true;
				x_initPos = Input.mousePosition.x;
			}
			if(Input.GetMouseButtonUp(0)) {
				mouseDown = false;
				timeCount = 0;
				clicked = false;
			}
			
			if(mouseDown) {
				
				// During the tutorial the strip only reacts at step 12.
				if(TutorialCheck.inTutorialMoode && TutorialCheck.HelpCount != 12){
					return;
				}
				
				timeCount ++;
				x_current = Input.mousePosition.x;
				x_diff = x_current - x_initPos;
				x_initPos = x_current;
				outSpeed = x_diff*offset;
				mainObj.transform.position += new Vector3(outSpeed, 0, 0);
				
				// A click counts once per press, after more than 5 frames held with under 1 px
				// movement in the last frame.
				if(!clicked && timeCount>5 && x_diff >= -1f && x_diff <= 1f) {
					clicked = true;
					for(int i=0; i<Items.Count; i++) {
						if(Items[i].guiTexture.HitTest(Input.mousePosition)) {
							
							print("clicked obj: "+Items[i].guiTexture.texture.name);
							// Places the piece at the middle of the view, selectable and saved with the level.
							GameObject piece = Instantiate(Resources.Load(Items[i].guiTexture.texture.name), new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
							piece.name = Items[i].guiTexture.texture.name;
							MainView.allobjs.Add(piece);
							RTController.InventortList.Add(piece);
							
							break;
						}
					}
				}
			} else {
				// After release the last speed decays by 0.89 each frame, so the strip glides to a
				// stop.
				outSpeed = outSpeed*0.89f;
				mainObj.transform.position += new Vector3(outSpeed, 0, 0);
			}
			
			// Keeps the strip's x between -2 and 0, zeroing x_diff at either end.
			if(mainObj.transform.position.x >0){
				
				x_diff = 0;
				
				mainObj.transform.position = new Vector3(0, mainObj.transform.position.y , mainObj.transform.position.z  ); 
				
			}
			
			if(mainObj.transform.position.x <-2){
				
				x_diff = 0;
				
				mainObj.transform.position = new Vector3(-2, mainObj.transform.position.y , mainObj.transform.position.z  ); 
				
			}
			

		}
	}
}
