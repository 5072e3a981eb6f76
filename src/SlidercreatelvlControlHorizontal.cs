/*
 * Scrolls the row of levels the player has created left and right by mouse drag and builds one
 * tile per level from PlayerPrefs. Update moves this object's x while dragging and lets the last
 * step decay after release, clamped to minXLimit..maxXLimit. setCreatedItems reads the
 * '_'-separated 'createulevels' list and sets the scroll limit. Once per Start, guarded by the
 * static levelsCreated flag, it instantiates tiles whose buttons depend on each level's published
 * state.
 */
using UnityEngine;
using Prime31;
public class SlidercreatelvlControlHorizontal : MonoBehaviour
{
    public GameObject sliderpager;
	
   
    string clickedon = string.Empty;
    int totalButtons=5;
   
   /// <summary>
   /// Static; after setCreatedItems it holds the edit state of the last level processed, true when
   /// that level is unpublished.
   /// </summary>
   public static bool createlvledit;
    bool mousedown;
	float inix,finx,diff;
	float minXLimit=-1.2f;
	/// <summary>
	/// Never assigned, so the row cannot move right of x = 0.
	/// </summary>
	float maxXLimit;
    Vector3 sliderpos;
   float outspeed;
    public static bool[] locks = {false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	bool directclick;
    public Texture[] aa;

    public static SlidercreatelvlControlHorizontal mee;
 
  
    GameObject[] iconArray;
    public GameObject refObj;
	
	
	void Start()
	{
        mee = this;
        Input.multiTouchEnabled = false;

        levelsCreated = false;
	}

    string[] allCreatedItes;

    public static bool levelsCreated;
  
    void Update()
    {
        if (mousedown)
        {
            finx = Input.mousePosition.x;



			diff=finx-inix;

		    inix=finx;
				
		
			outspeed=diff*0.001f; 
			// Dragging reads and writes this object's own position, while coasting below starts
			// from sliderpager's x.
			sliderpos = transform.position;
            sliderpos.x = sliderpos.x + outspeed;
			
			if(sliderpos.x<minXLimit)
				sliderpos.x=minXLimit;
			if(sliderpos.x>maxXLimit)
				sliderpos.x=maxXLimit;
			

            transform.position = sliderpos;

		    if(diff>5 || diff<-5)
		    {
		       directclick=false;
		    }
        }
        else
        {
            sliderpos = sliderpager.transform.position;
            // Speed decays 10% per frame after release, e.g. 0.02, then 0.018, then 0.0162.
            outspeed = outspeed * 0.9f; 
		    sliderpos.x=sliderpos.x+outspeed;		
		    if(sliderpos.x<minXLimit)
			    sliderpos.x=minXLimit;
		    if(sliderpos.x>maxXLimit)
			    sliderpos.x=maxXLimit;
		    transform.position=sliderpos;
        }

        if (Input.GetMouseButtonUp(0))
        {
            mousedown = false;
		    
		    if(directclick)
		    {
					for(int i=1; i<totalButtons+1; i++)
                   {
                        if(clickedon=="Button"+i)
						{
						    print("do work of "+clickedon);
						    break;
						}
                    }
		    }
		    directclick=false;

            
		    clickedon="none";
        }



        if (Input.GetMouseButtonDown(0))
        {

		    
		    float Y=Input.mousePosition.y/Screen.height;
			// Only presses between 10% and 60% of the screen height start a drag.
			if(Y>0.1f && Y<0.6f)
			{
                mousedown = true;

                inix = Input.mousePosition.x;
                print("mousePosition::y value is::" + Input.mousePosition.y / Screen.height);
            }
        }
	}

    public void setCreatedItems()
    {

        print("mirono allcreatedlevels="+PlayerPrefs.GetString("createulevels"));


        // Two characters or fewer count as no created levels.
        if (PlayerPrefs.GetString("createulevels").Length>2)
        {
            allCreatedItes = PlayerPrefs.GetString("createulevels").Split('_');

        }
        else { allCreatedItes = new string[] { }; }

        totalButtons = allCreatedItes.Length;
        print(totalButtons+"totalButtons----");
        iconArray = new GameObject[totalButtons];



        print(allCreatedItes.Length+"levels");
        // Icons are 0.17 apart with a 0.5 offset, so 4 levels give -0.18. Two or fewer levels give
        // a limit above maxXLimit; the max clamp runs second and wins, holding x at 0.
        minXLimit = -0.17f * totalButtons + 0.5f;
        if (!levelsCreated)
        {
            levelsCreated = true;
            for (int i = 0; i < totalButtons; i++)
            {

                iconArray[i] = Instantiate(refObj) as GameObject;
                // Tiles start at world x = i*0.17 - 0.15 and height 0.568, then become children of
                // sliderpager.
                iconArray[i].transform.position = new Vector3((i * 0.17f) - 0.15f, 0.568f, 0.1f);
                iconArray[i].transform.parent = sliderpager.transform;
                iconArray[i].name = "Button" + i;
                iconArray[i].GetComponent<prevCreated>().levelName = allCreatedItes[i];
                // Per-level PlayerPrefs keys are the level name plus a suffix: 'uname',
                // 'skyboxnumber' or 'ispublished'.
                iconArray[i].GetComponent<prevCreated>().NameStringUname = PlayerPrefs.GetString(allCreatedItes[i] + "uname");
               
                print("previous created unames = " + allCreatedItes[i] + "uname =" + PlayerPrefs.GetString(allCreatedItes[i] + "uname"));
                print(PlayerPrefs.GetInt(allCreatedItes[i] + "skyboxnumber") + " ispublished data=" + allCreatedItes[i] + "ispublished");

                iconArray[i].GetComponent<prevCreated>().createlvlGui.texture = aa[PlayerPrefs.GetInt(allCreatedItes[i] + "skyboxnumber")];

                // Only the exact string 'true' marks a level as published, which shows the
                // published badge and the play and share buttons and hides edit. Anything else,
                // including a missing key, shows only edit.
                if (PlayerPrefs.GetString(allCreatedItes[i] + "ispublished") == "true")
                {
                    print("yes mirono ispublished true..");
                    createlvledit = false;
                    iconArray[i].GetComponent<prevCreated>().editlvl.SetActive(false);
                    iconArray[i].GetComponent<prevCreated>().published.SetActive(true);
                    iconArray[i].GetComponent<prevCreated>().playBtn.SetActive(true);
                    iconArray[i].GetComponent<prevCreated>().sharebtn.SetActive(true);
                }
                else
                {
                    print("no mirono ispublished not true..");
                        createlvledit = true;
                    iconArray[i].GetComponent<prevCreated>().editlvl.SetActive(true);
                    iconArray[i].GetComponent<prevCreated>().published.SetActive(false);
                    iconArray[i].GetComponent<prevCreated>().playBtn.SetActive(false);
                    iconArray[i].GetComponent<prevCreated>().sharebtn.SetActive(false);
                }
            }
        }

    }


}
