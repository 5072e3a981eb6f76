/*
 * Pages six store packs three at a time. The visible page sits at y 0.31 with its buy buttons
 * shown and shaken, while the other page moves to y 1.4 with its buttons hidden. Next and back
 * swap the pages, and each button hides itself and shows the other.
 */
using UnityEngine;

public class PurchseStore : MonoBehaviour {

	public GUITexture[] _packs; 
	public GUITexture[] _frames;
	public GUITexture[] _buy;
	
	public GUITexture _next;
	public GUITexture _back;
	// Use this for initialization
	void Start () {
		
		for(int i=0;i<3;i++)
		{
			// Indexes 3 to 5, so _buy needs at least six entries; only the first page's buttons
			// start visible.
			_buy[i+3].enabled = false;	
		}
		
		_back.guiTexture.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnNextClick()
	{
		_back.guiTexture.enabled = true;
		_next.guiTexture.enabled = false;
		
		for(int i=0;i<3;i++)
		{
			iTween.MoveTo(_packs[i].gameObject,iTween.Hash("y",1.4f,"time",1));
			_buy[i].enabled = false;
		}
		
		for(int i=3;i<6;i++)
		{
			iTween.MoveTo(_packs[i].gameObject,iTween.Hash("y",0.31f,"time",1));	
			_buy[i].enabled = true;
			
			iTween.ShakePosition(_buy[i].gameObject,new Vector3(0.01f,0,0),0.5f);
		}		
	}
	
	void OnPrevClick()
	{
		_back.guiTexture.enabled = false;
		_next.guiTexture.enabled = true;
		
		for(int i=0;i<3;i++)
		{
			iTween.MoveTo(_packs[i].gameObject,iTween.Hash("y",0.31f,"time",1));	
			_buy[i].enabled = true;
			
			iTween.ShakePosition(_buy[i].gameObject,new Vector3(0.01f,0,0),0.5f);
		}
		
		for(int i=3;i<6;i++)
		{
			iTween.MoveTo(_packs[i].gameObject,iTween.Hash("y",1.4f,"time",1));	
			_buy[i].enabled = false;
		}
		
	}
}
