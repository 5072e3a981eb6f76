using UnityEngine;

/// <summary>
/// Turns on two effects at the first trigger entry, then disables its own collider so it fires only
/// once; _particle needs at least two entries.
/// </summary>
public class PLayParticle : MonoBehaviour
{
    public GameObject[] _particle;
    // Use this for initialization
    void Start()
    { 
        
    }

    // Update is called once per frame
    void Update()
    { 
        
    }

    void OnTriggerEnter() 
    {
        _particle[0].SetActive(true);
        _particle[1].SetActive(true);
        collider.enabled = false;
    }
}
