/*
 * Builds the row of saved user-created level tiles. setCreatedItems splits the createulevels pref
 * on underscores and instantiates one Createlvlgroup prefab per name under createbuttonsholder. It
 * passes each tile its name through prevCreated. The static mee field gives other scripts access
 * to the instance.
 */
using UnityEngine;

public class createlevelsscroll : MonoBehaviour {
    GameObject[] Tiles = new GameObject[20];
    public GameObject createbuttonsholder;
    public float alphaa=1;
	int newCount=1;
	GUITexture hitareaforbuttons;
	int count=0;

    public Texture[] aaa;


    public static createlevelsscroll mee;

	void Start () {
        mee = this;

	}

    public void setCreatedItems()
    {
		print("creating previous level box Items" + PlayerPrefs.GetString("createulevels"));
		string[] levs=PlayerPrefs.GetString("createulevels").Split('_');

		// Entries of two characters or fewer get no tile, including the empty string after a
		// trailing underscore, but i still advances and leaves a gap.
		for (int i = 0; i < levs.Length; i++) {
            
            // levs This is the last empty string.
			if (levs[i].Length > 2)
            {
			// Tiles are spaced by index, e.g. i = 2 gives x = 0.01 + 2/5.3 ≈ 0.387.
			GameObject myBtn = Instantiate(Resources.Load("Createlvlgroup"), new Vector3(0.01f + (float)i / 5.3f, 0.01f, 1f), Quaternion.identity) as GameObject;
            myBtn.name = "tile" + (i + 1);
            myBtn.transform.parent = createbuttonsholder.transform;
				print(myBtn + "ffff" + levs[i]+ "iteams");
			myBtn.GetComponent<prevCreated>().levelName=levs[i];
			}
			
		}
	}

	// Update is called once per frame
	void Update () {

	}

   
}
