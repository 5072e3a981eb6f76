/*
 * Stores a level's start and destination transforms, assigned in the inspector.
 */
using UnityEngine;

public class LevelStatus : MonoBehaviour {

	public Transform _IntialPoint;
	public Transform _DestationPoint;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
