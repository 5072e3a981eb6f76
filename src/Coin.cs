/*
 * Spins a pickup around its vertical axis. On trigger entry while the game has not ended, it adds
 * 5 to the coin count, hides itself, disables its collider and reports its position to
 * GameManager.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Coin : MonoBehaviour {
	
	public bool align;
	
    private bool upward;
		
	private Vector3 pos; 
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		transform.RotateAround(transform.position, Vector3.up, 50 * Time.deltaTime);
		
		RaycastHit _hit;
		// When align is ticked, a downward ray snaps the coin 1 unit above the hit surface. align
		// is then cleared, so the snap runs once.
		if(align && Physics.Raycast (transform.position, -Vector3.up, out _hit))
		{
			transform.position = _hit.point + new Vector3(0,1,0);
		}
		
		align = false;
		
		if(upward)
		{
			iTween.MoveTo(gameObject, pos, 4);
			upward = false;		
		}
	
	}
	
	
	void OnTriggerEnter()
	{
		if(GameManager._manager._gameState != GameStates.GameEnd)
		{
    		StaticVariables.coinCount += 5;
			renderer.enabled = false;
					
			pos = Camera.main.transform.position + new Vector3(35, 5, 0);
			Invoke("After", 0.3f);
			
			collider.enabled = false;
		
			GameManager._manager.CoinCollected(transform.position);			
		}
		
	}
	
	private void After()
	{		
		renderer.enabled = false;	
	}
	
	

	
	
	
}
