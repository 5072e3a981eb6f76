/*
 * On first trigger entry, either stops the bike through GameManager or takes control away and ends
 * the level. In the second case, half a second later it activates the particle, plus both end
 * particles when particleAtEnd is set.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour 
{
	
	public bool stopBike, particleAtEnd;
	public GameObject _particle;
	public GameObject _endParticle1, _endParticle2;
	
	// Use this for initialization
	void Start () 
	{
		
		
	}
		
	void OnTriggerEnter()
	{
		if(stopBike)
		{
			GameManager._manager.StopBIke();
		}
		else
		{			
			GameManager._manager._motorCycle.isControllable = false;
			Invoke("After", 0.5f);
			GameManager._manager.EndLevel();
		}
		
		collider.enabled = false;
		
		
	}
	
	void After()
	{
		_particle.SetActive(true);
		if(particleAtEnd){
			_endParticle1.SetActive(true);
			_endParticle2.SetActive(true);
		}
	}
	
	
}
