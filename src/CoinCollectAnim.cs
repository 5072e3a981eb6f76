/*
 * Shows the second sprite on this object's SpriteRenderer when started, then deactivates the
 * object half a second later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class CoinCollectAnim : MonoBehaviour {
	
	public Sprite _tex1, _tex2;
	
	private static SpriteRenderer _target;
	
	// Use this for initialization
	void Start () {
		_target = gameObject.GetComponent<SpriteRenderer>();
		
		Glow();
	}
	
	public void Glow()
	{
		_target.sprite = _tex2;		
		StartCoroutine("GlowEffect");
	}
	
	IEnumerator GlowEffect()
	{
		yield return  new WaitForSeconds(.5F);
		
		gameObject.SetActive(false);
		 
	}
	
	
}
