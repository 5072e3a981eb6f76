using UnityEngine;

public class selectingWorld : MonoBehaviour {
	
	public Texture btnTexture;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	/// <summary>
	/// Draws a fixed 50 by 30 button at (10, 70) in pixels; pressing it does nothing.
	/// </summary>
	void OnGUI() {
		if (GUI.Button (new Rect (10,70, 50, 30), btnTexture)) {
		}
	}
}
