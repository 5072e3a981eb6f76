/*
 * Renames the object after its parent unless the parent is NewLevelComplete, e.g. Score under
 * Panel becomes Scorea_Panel. It then passes that name to GUIItils.FindAndFit.
 */
using UnityEngine;

public class fittext : MonoBehaviour {

    GUITexture aa;

	void Start () {
        if (transform.parent != null)
        {
            if (transform.parent.name != "NewLevelComplete")
            {

                name = name + "a_" + transform.parent.name;
            }
        }


        aa = GUIItils.FindAndFit(name);
	}
}
