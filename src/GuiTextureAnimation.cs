/*
 * Plays a frame animation from a sprite array on a target: either the target's GUITexture or, when
 * sprites is set, its SpriteRenderer, switching frames every delay seconds and starting over after
 * the last frame.
 */
using UnityEngine;
using System.Collections;

public class GuiTextureAnimation : MonoBehaviour {
	
	public GameObject _target;
	public Sprite[] _loading;
	public bool sprites;
	public float delay = 0.1f;
	private SpriteRenderer _spriteTarget;

	// Use this for initialization
	void Start () {
		if(sprites){
			_spriteTarget = _target.GetComponent<SpriteRenderer>();	
		}
		StartCoroutine("ChangeTexture");
	}
	
	IEnumerator ChangeTexture(){
	
		if(!sprites){
			for(int i =0;i< _loading.Length;i++){
			
			_target.guiTexture.texture = _loading[i].texture;
			yield return new WaitForSeconds(delay);
			}
		}
		else{
			for(int i =0;i< _loading.Length;i++){
			
			_spriteTarget.sprite = _loading[i];
			yield return new WaitForSeconds(delay);
			}
		}
		// Starting a fresh run after the last frame makes the animation loop until the object is
		// destroyed.
		StartCoroutine("ChangeTexture");
	}
}
