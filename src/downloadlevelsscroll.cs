/*
 * Builds the row of downloaded level tiles. setDownloadedItems splits the ulevelss pref on
 * underscores and instantiates one Downloadlevelsicon prefab per entry under
 * downloadbuttonsholder. It gives each prevDonloaded component a level name and a thumbnail. The
 * static mee field gives other scripts access to the instance.
 */
using UnityEngine;

public class downloadlevelsscroll : MonoBehaviour {
    public GameObject downloadbuttonsholder;
    public float alphaa = 1;
    int newCount = 1;
    GUITexture hitareaforbuttons;
    int count = 0;
    public Texture[] aa;

    public static downloadlevelsscroll mee;
	// Use this for initialization
	void Start () {
        mee = this;
	}



    public void setDownloadedItems()
    {
        // This i split by '_'from user dara so, it'll return string array.
        string[] levelsString2;
        // Spliting the string from player pref by '_' and storing In the strng array.
        levelsString2 = PlayerPrefs.GetString ("ulevelss").Split('_');
		print ("user player pref==" + PlayerPrefs.GetString ("ulevelss"));
        // No entry is skipped, so an empty pref still yields one tile with an empty name. The
        // thumbnail index is the int saved under the level name plus "skyboxnumber", which is 0
        // when that key is missing, and it must lie within aa.
        for (int i = 0; i < levelsString2.Length; i++)
        {
              // Instantiate the button prefab.
			GameObject myBtn = Instantiate(Resources.Load("Downloadlevelsicon"), new Vector3(0.01f + (float)i / 5.3f, 0.01f, 1f), Quaternion.identity) as GameObject;
             // setting the name of the prefab
            myBtn.name = "tile" + (i + 1);
            // setting the prefab as child of the playerDataButtons
			myBtn.transform.parent = downloadbuttonsholder.transform;
            // Set the each prefab's levelname and string.
			myBtn.GetComponent<prevDonloaded>().levelName=levelsString2[i];
			 // Set the each level's background thumnail.
			myBtn.GetComponent<prevDonloaded>().myLvlGui.texture=this.aa[PlayerPrefs.GetInt(levelsString2[i]+"skyboxnumber")];

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
