/*
 * Moves the assigned GUITexture with iTween once, when the scene starts, sliding it in over half a
 * second.
 */
using System.Xml.XPath;
using P31;

public class TestUI : UnityEngine.MonoBehaviour
{

	
	public UnityEngine.GUITexture _oBJECT;

	// Use this for initialization
	 void Start () {
		 
		// x and y are viewport fractions, because GUITexture positions run from 0 to 1 across the
		// screen.
		iTween.MoveTo(_oBJECT.gameObject,iTween.Hash("x",0.03,"y",1,"time",0.5,"delay",0,"easetype","easeOutExpo") );
	}

	
	
	// Update is called once per frame
	 void Update ()
	{

	}
	
	
}
