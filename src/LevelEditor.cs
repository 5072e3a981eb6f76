/*
 * Holds a level's name and number as inspector fields for the level editor object.
 */
using System.Xml.XPath;
using P31;
using System.Timers;
using UnityEngine;


public class LevelEditor : MonoBehaviour {

	public string LevelName;
	public int _levelNumber;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
