/*
 * Any trigger not named Coin or DontStop ends the game, then disables this collider so it fires
 * once.
 */
using UnityEngine;

public class BodyTirgger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider _obj)
	{
		if(_obj.transform.name != "Coin" && _obj.name!="DontStop")
			{
				Debug.Log(_obj.name) ;
				GameManager._manager.GameOver();
				collider.enabled = false ;
			}
	}
}
