/*
 * A one-shot trigger that slides a target object by a set distance and can make a child zombie get
 * shot.
 */
using UnityEngine;

public class TriggerToMove : MonoBehaviour 
{
	public GameObject _targetObj;
	public float moveDis;
	public float moveTime;
	public float delay;
	public bool xDir;
	public bool move;
	ZombieeTrigger _zombiee;
	
	// Use this for initialization
	void Start () 
	{
		// Moves the target upward by moveDis at load and clears move, so this happens only once.
		if(move)
			Check();
			
		if(transform.childCount>0)
			_zombiee = transform.GetChild(0).GetComponent<ZombieeTrigger>();
		
	}
	void OnTriggerEnter()
	{
		if(GameManager._manager._gameState != GameStates.GameEnd)
		{
			collider.enabled = false;
	
			if (xDir) 
			{
				float ball_xpos = (_targetObj.transform.position.x);
				// The move is relative: a target at x 10 with moveDis 5 tweens to x 15 after the
				// delay.
				iTween.MoveTo(_targetObj, iTween.Hash("x", ball_xpos + moveDis, "time", moveTime,"delay",delay));
			} 
			else 
			{
				float ball_ypos = (_targetObj.transform.position.y);
				iTween.MoveTo(_targetObj, iTween.Hash("y", ball_ypos + moveDis, "time", moveTime,"delay",delay));
			}
			
			if(_zombiee != null)
			{
				_zombiee.Shoot();
			}
		}
	}
	void Check()
	{
		move = false;
		float ball_ypos = (_targetObj.transform.position.y);
		iTween.MoveTo(_targetObj, iTween.Hash("y", ball_ypos + moveDis, "time", moveTime));
	}
}
