/*
 * Prints a fixed debug message whenever any collider enters this object's trigger, whichever
 * object it is.
 */
using UnityEngine;

public class came : MonoBehaviour
{

    public Transform hero;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider hero)
    {
        print("arj");
    }
}
