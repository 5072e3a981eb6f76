/*
 * Scrolls the sliderpage object left and right by mouse drag and fills it with one icon per
 * downloaded level listed in PlayerPrefs. Update moves the page while a drag is active and lets
 * the last step decay after release; both paths clamp x to minXLimit..maxXLimit.
 * setDownloadedItems sets minXLimit from the level count. It instantiates icons only once per
 * Start, because of the static levelsDownloaded flag.
 */
using UnityEngine;

public class SliderControlHorizontal : MonoBehaviour
{
    public GameObject sliderpage;
    string clickedon = string.Empty;
    int totalButtons=10;
   
    bool mousedown;
    float inix, finx, diff;
    float minXLimit = -1.2f;
    /// <summary>
    /// Never assigned here, so it keeps 0 and the page cannot scroll right of x = 0.
    /// </summary>
    float maxXLimit;
    Vector3 sliderpos;
    float outspeed;
    public static bool[] locks = { false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };
    bool directclick;
    public Texture[] aa;

    /// <summary>
    /// Static reference to the instance whose Start ran last.
    /// </summary>
    public static SliderControlHorizontal mee;

    GameObject[] iconArray;
    public GameObject refObj;

    string[] allDownloadedItes;

    public static bool levelsDownloaded;

    void Start()
    {
        mee = this;

        Input.multiTouchEnabled = false;

        // Cleared on each scene start so the next setDownloadedItems call builds the icons.
        levelsDownloaded = false;
    }

    void Update()
    {
        if (mousedown)
        {
            finx = Input.mousePosition.x;

            diff = finx - inix;

            inix = finx;


            // Each pixel of drag moves the page 0.001 units: a 50 px move in one frame shifts it
            // 0.05, and that step is kept as the coasting speed.
            outspeed = diff * 0.001f;
            sliderpos = sliderpage.transform.position;
            sliderpos.x = sliderpos.x + outspeed;

            if (sliderpos.x < minXLimit)
                sliderpos.x = minXLimit;
            if (sliderpos.x > maxXLimit)
                sliderpos.x = maxXLimit;


            sliderpage.transform.position = sliderpos;

            if (diff > 5 || diff < -5)
            {
                directclick = false;
            }
        }
        else
        {
            sliderpos = sliderpage.transform.position;
            // Coasting: the last drag step shrinks by 10% per frame, so 0.05 becomes 0.045, then
            // 0.0405, and so on toward zero.
            outspeed = outspeed * 0.9f;
            sliderpos.x = sliderpos.x + outspeed;
            if (sliderpos.x < minXLimit)
                sliderpos.x = minXLimit;
            if (sliderpos.x > maxXLimit)
                sliderpos.x = maxXLimit;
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
            // Drags only start when the press is between 10% and 60% of the screen height from the
            // bottom.
            float Y = Input.mousePosition.y / Screen.height;
            if (Y > 0.1f && Y < 0.6f)
            {
                mousedown = true;

                inix = Input.mousePosition.x;
            }
        }
    }

    public void setDownloadedItems() {

        print("setDownloadedItem="+PlayerPrefs.GetString("ulevelss"));
        // Strings of two characters or fewer count as no levels; otherwise names are split on '_',
        // so 'a_b_c' gives three.
        if (PlayerPrefs.GetString("ulevelss").Length > 2)
        {
            allDownloadedItes = PlayerPrefs.GetString("ulevelss").Split('_');
        }
        else {
            allDownloadedItes = new string[] { };
        }

        print(totalButtons + "fff");

        // Icons sit 0.17 apart, so the left limit moves one icon spacing per level, e.g. -0.85 for
        // 5 levels.
        minXLimit = -0.17f * allDownloadedItes.Length;

        totalButtons = allDownloadedItes.Length;
        iconArray = new GameObject[totalButtons];
        if (!levelsDownloaded)
        {
            levelsDownloaded = true;


            for (int i = 0; i < totalButtons; i++)
            {

                iconArray[i] = Instantiate(refObj) as GameObject;
                iconArray[i].transform.position = new Vector3(i * 0.17f, 0.15f, 0.1f);
                iconArray[i].transform.parent = sliderpage.transform;
                iconArray[i].name = "Button" + i;
                iconArray[i].GetComponent<prevDonloaded>().levelName = allDownloadedItes[i];
                print("skybox=="+PlayerPrefs.GetInt(allDownloadedItes[i]+"skyboxnumber"));
                // The texture index is the PlayerPrefs int '<level>skyboxnumber', which reads as 0
                // when the key is absent, and it must fall inside aa.
                iconArray[i].GetComponent<prevDonloaded>().myLvlGui.texture = aa[PlayerPrefs.GetInt(allDownloadedItes[i] + "skyboxnumber")];


            }
        }

    }
   
}
