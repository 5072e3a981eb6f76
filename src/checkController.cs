/*
 * Clears the shared static gameObjectSelected reference each time this component starts in a
 * scene.
 */
using UnityEngine;

public class checkController : MonoBehaviour {
    public static GameObject gameObjectSelected;
    void Start() {
        gameObjectSelected = null;
    }
	
}
