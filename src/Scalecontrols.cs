/*
 * Walks the children of the Controls object in Start without changing them.
 */
using UnityEngine;

public class Scalecontrols : MonoBehaviour
{
	private void Start()
	{
		foreach(Transform tchild in GameObject.Find("Controls").transform)
		{
		}
	}
}
