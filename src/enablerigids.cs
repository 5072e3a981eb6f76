/*
 * Blows apart the children of blastobj one second after the Space key is pressed or a collider
 * tagged Frontwheel enters this trigger.
 */
using UnityEngine;
using System.Collections;

public class enablerigids : MonoBehaviour {
    public Transform blastobj;
    public Transform blasteffect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            StartCoroutine("waitforblast");
        }
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Frontwheel")
        {
            StartCoroutine("waitforblast");
        }
        

    }

    IEnumerator waitforblast()
    {
        yield return new WaitForSeconds(1);
        // Iterates the direct children, each of which must already have a collider. Each one gets
        // a blast effect that lasts one second and a Rigidbody with mass 0.1. Its collider is
        // enabled, and it is then hit by a force of 50 centred on world point (0,0,-1) with radius
        // 1000.
        foreach (Transform t in blastobj)
        {
            GameObject blast = Instantiate(blasteffect.gameObject, t.transform.position, t.transform.rotation) as GameObject;
          
            Destroy(blast, 1f);
            t.gameObject.AddComponent<Rigidbody>();
            t.gameObject.rigidbody.mass = .1f;
            t.gameObject.rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
            t.gameObject.collider.enabled = true;
            t.gameObject.rigidbody.AddExplosionForce(50, Vector3.back, 1000, 10000f);

        }

    }
}
