/*
 * A zombie that picks a random skin at start and, when shot, spawns a hit effect, hides itself,
 * fires a bullet from the bike's front wheel to its spot and counts the kill.
 */
using UnityEngine;

public class ZombieeTrigger : MonoBehaviour 
{
	public GameObject _particle;
	public GameObject _bullet;
	public GameObject _zombiee;
	public GameObject ZombieeRenderer;
	public Texture[] _textures; 
	// Use this for initialization
	void Start () 
	{
		if(_zombiee.renderer != null)
		{
			// Random.Range with ints excludes the upper bound, so any texture index can be picked;
			// an empty array throws.
			_zombiee.renderer.material.mainTexture = _textures[Random.Range(0,_textures.Length)];
		}
		else
		{
			ZombieeRenderer.renderer.material.mainTexture = _textures[Random.Range(0,_textures.Length)];
		}
	}
	
	void OnTriggerEnter()
	{
		Shoot();
	}
	
	public void Shoot()
	{
		_bullet = GameManager._manager._bullet;
		AudioSource.PlayClipAtPoint(GameManager._manager._shootSound,Vector3.zero);
		Instantiate(_particle,_zombiee.transform.position + new Vector3(0,-1.5f,0),Quaternion.identity);
		if(_zombiee.renderer != null)
		{
			_zombiee.renderer.enabled = false;
		}
		else
		{
			ZombieeRenderer.renderer.enabled = false;
		}
		_zombiee.SetActive(false);
		
		GameObject _bul = Instantiate(_bullet.gameObject,GameManager._manager._motorCycle.frontWheel.transform.position,Quaternion.identity) as GameObject;
		iTween.MoveTo(_bul,iTween.Hash("position", _zombiee.transform.position, "time", 0.4f));
		// Disabling the collider stops a second trigger hit, but a direct Shoot call still runs
		// again and counts again.
		collider.enabled = false;
		StaticVariables.zombieCount ++;
	}
}
