/*
 * Scrolls a page of level tiles up and down by mouse drag, with the same inertia and clamping
 * scheme as a horizontal slider, and fills it from MironoJsonListParser.AllUserLevelsList. Start
 * sizes the scroll range for 100 slots, then either builds tiles at once or starts the list
 * download. createTiles clears old tiles and, after short delays, repositions this object and runs
 * Create. Create lays out either one column carrying serial numbers only, or two columns fed with
 * list entries from offset NUM. dataErrorText shows 'Data not available' when there is no network
 * or too few entries.
 */
using UnityEngine;

/// <summary>
/// Vertical list of online user levels, filled in one or two columns from
/// MironoJsonListParser.AllUserLevelsList.
/// </summary>
public class SliderControlVertical : MonoBehaviour
{
    public GameObject sliderpage;


    string clickedon = string.Empty;
    int totalButtons = 2;

    bool mousedown;
    float inix, finx, diff;
    float yDeff = -0.09f;

    /// <summary>
    /// Lowest y the page may reach; posDelay also moves this object to this y.
    /// </summary>
    public float minXLimit;
    float TileVerticalCreationStart = 0.67f;
    float maxXLimit=0.4f;
    Vector3 sliderpos;
    float outspeed;
    public static bool[] locks = { false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };
    bool directclick;

    public static SliderControlVertical mee;



    GameObject[] iconArray;
    public GameObject refObj;

    public GUIText dataErrorText;
 
    public int rows=1;
    int NUM;

    void Start()
    {
        mee = this;
        totalButtons = 100;
        print(totalButtons + "totalButtons");

        // With 100 slots and yDeff -0.09 this gives 9 + minXLimit - 0.45, i.e. 8.55 above
        // minXLimit, replacing the 0.4 initializer.
        maxXLimit = (totalButtons * (-yDeff)) + minXLimit - 5 * (-yDeff);

        Input.multiTouchEnabled = false;
        iconArray = new GameObject[totalButtons];
        // Tiles are only built here when the list already has more than one entry; otherwise the
        // list is asked for and builds them when it arrives.
        if (MironoJsonListParser.AllUserLevelsList.Count>1)
        {
            createTiles(1);
        }
        else {

            print("mirono list data not yet ready...");
            StartCoroutine(MironoJsonListParser.getUserLevels());
        }

        // Looked up after createTiles was scheduled; Create runs 0.5 s later, so this field is
        // already set when Create writes to it.
        dataErrorText= GameObject.Find("DataErrorText").guiText;
        // Font size scales with width, e.g. 32 on a 1280-pixel-wide screen.
        dataErrorText.fontSize = Screen.width / 40;
        dataErrorText.text = string.Empty;

        print("NetworkReachability.NotReachable"+NetworkReachability.NotReachable);
        if (Application.internetReachability==NetworkReachability.NotReachable  )
        {
            dataErrorText.text = "Data not available";
        }
        
    }
    /// <summary>
    /// num is the offset into the level list used for tile names, serial numbers and data. Old
    /// tiles are destroyed at once, posDelay runs after 0.1 s and Create after 0.5 s.
    /// </summary>
    public void createTiles(int num)
    {
        Invoke("posDelay", 0.1f);
        NUM = num;
        clearTiles();
        Invoke("Create",0.5f);
        print("createTiles..");
    }
    void Create()
    {
         if (rows==1)
         {

            // Single-column mode builds totalButtons-1 numbered tiles, stepping 0.09 down from y =
            // 2, without any list data.
            for (int i = 0; i < totalButtons-1; i++)
            {
                    iconArray[i] = Instantiate(refObj) as GameObject;
                    iconArray[i].transform.position = new Vector3(0.30f, 2+i * yDeff, 0.1f);
                    iconArray[i].transform.parent = sliderpage.transform;
                    iconArray[i].name = "Button" + i;

                    iconArray[i].GetComponent<Tile>().srNoTxt.text = (i + 1).ToString();
            }

       
    }
         else
         {

        for (int i = 0; i < totalButtons; i++)
        {

            // Stops when the list runs out; if fewer than five tiles were made, the error text is
            // shown.
            if (MironoJsonListParser.AllUserLevelsList.Count <= NUM + i)
            {
                print("mirono stopping loop and returned..");
                if (i<5)
                {
                    dataErrorText.text = "Data not available";
                }
                break;
            }
          
                iconArray[i] = Instantiate(refObj) as GameObject;

                // With rows = 2, odd i go right at x 0.47 with y taken from i-1, and even i go
                // left at x 0.05. So i=0 and i=1 share y = 0.67, and i=2 and i=3 share 0.67 - 0.18
                // = 0.49.
                if ((i + 1) % rows == 0)
                {
                    iconArray[i].transform.position = new Vector3(0.47f, TileVerticalCreationStart + ((i - 1) * yDeff), 0.1f);

                }
                else {
                    iconArray[i].transform.position = new Vector3(0.05f, TileVerticalCreationStart + (i * yDeff), 0.1f);
                }


                iconArray[i].transform.parent = sliderpage.transform;
                iconArray[i].name = "Button" + (i + NUM);
                  
                iconArray[i].GetComponent<Tile>().srNoTxt.text = (i + NUM).ToString();

                // Hands the list entry to the tile's TimeMsg handler; the error text is cleared
                // because at least one entry arrived.
                iconArray[i].SendMessage("TimeMsg",MironoJsonListParser.AllUserLevelsList[i+NUM]);
                dataErrorText.text = string.Empty;
            }

         }

        
    }

    public void clearTiles()
    {
        // Checks this object's child count, then destroys every slot in iconArray up to
        // totalButtons.
        if (gameObject.transform.childCount >= 1)
        {
            for (int i = 0; i < totalButtons; i++)
            {
                Destroy(iconArray[i]);
              
            }
        }
    }

    void posDelay() {

        gameObject.transform.position = new Vector3(0, minXLimit, 10f);
    }
    void Update()
    {
        if (mousedown)
        {
            finx = Input.mousePosition.y;
            diff = finx - inix;
            inix = finx;


            outspeed = diff * 0.001f;
            sliderpos = sliderpage.transform.position;
            sliderpos.y = sliderpos.y + outspeed;

            if (sliderpos.y < minXLimit)
                sliderpos.y = minXLimit;
            if (sliderpos.y > maxXLimit)
                sliderpos.y = maxXLimit;


            sliderpage.transform.position = sliderpos;

            if (diff > 5 || diff < -5)
            {
                directclick = false;
            }
        }
        else
        {
            sliderpos = sliderpage.transform.position;
            outspeed = outspeed * 0.9f;
            sliderpos.y = sliderpos.y + outspeed;
            if (sliderpos.y < minXLimit)
                sliderpos.y = minXLimit;
            if (sliderpos.y > maxXLimit)
                sliderpos.y = maxXLimit;
            sliderpage.transform.position = sliderpos;
        }

        if (Input.GetMouseButtonUp(0))
        {
            mousedown = false;
    

            if (directclick)
            {
                print("clicked" + clickedon);

                for (int i = 1; i < totalButtons + 1; i++)
                {
                    if (clickedon == "Button" + i)
                    {
                        print("do work of " + clickedon);
                        break;
                    }
                }
            }
            directclick = false;


            clickedon = "none";
        }



        if (Input.GetMouseButtonDown(0))
        {
           // The press must lie within 9% to 89% of the width, and its y divided by the screen
           // width must be between 0.1 and 0.43. On a 1920x1080 screen that is y from 192 to about
           // 826 pixels.
           if (Input.mousePosition.x / Screen.width > 0.09f && Input.mousePosition.x / Screen.width < 0.89f
             && Input.mousePosition.y / Screen.width<0.43 
               && Input.mousePosition.y / Screen.width>0.1)
               {
                mousedown = true;
             
                inix = Input.mousePosition.y;
            }
        }
    }
}
