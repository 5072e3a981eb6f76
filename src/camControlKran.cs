/*
 * Caches the main camera's GUILayer when the scene starts. It also holds drag settings and a
 * static canMoveCam flag that all instances share.
 */
using UnityEngine;

public class camControlKran : MonoBehaviour
{

    Vector3 dragOrigin;
    GUILayer gl;
    public float dragSpeed = 2;
    Touch touch;
    public static bool canMoveCam;
    bool cantMove;
    // Use this for initialization
    void Start()
    {
        gl = Camera.main.GetComponent<GUILayer>();
    }

    void Update()
    {

    }


}
