/*
 * A checkpoint trigger: on its first pass it records the checkpoint, plays a sound, shakes the
 * skulls, shows particles and slides a save banner up and back down.
 */
using UnityEngine;

public class ReSpawnTrigger : MonoBehaviour 
{
	public GameObject[] _skulls;
	public GameObject[] particle;
	public GUITexture _savePoint;

	// Use this for initialization
	void Start () 
	{
		_savePoint.transform.position = new Vector3(0.35f,-0.4f,9f);
	
		// After a respawn the flag is already set, so the checkpoint cannot fire again.
		if(StaticVariables.checkPointCrossed)
		{
			collider.enabled = false;
		}
		
		Vector3 temp = transform.position;
		temp.z = GameManager._manager._playerPos.position.z;
		transform.position = temp;
	}
	void OnTriggerEnter()
	{
			StaticVariables.checkPointCrossed = true;
		AudioSource.PlayClipAtPoint(GameManager._manager._checkPointSound,Vector3.zero);
		collider.enabled = false;
		iTween.ShakeRotation(_skulls[0].gameObject,iTween.Hash("y",360,"time",3));
		iTween.ShakeRotation(_skulls[1].gameObject,iTween.Hash("y",360,"time",3));
		
		particle[0].SetActive(true);
		particle[1].SetActive(true);
		
		// iTween calls After by name on this object when the slide ends, so renaming After stops
		// the banner from returning.
		iTween.MoveTo(_savePoint.gameObject,iTween.Hash("y",0.1f,"time",1,"oncomplete","After","oncompletetarget",this.gameObject,"easetype",iTween.EaseType.easeOutExpo));
		
	}
	
	void After()
	{
		iTween.MoveTo(_savePoint.gameObject,iTween.Hash("y",-0.4f,"time",1,"easetype",iTween.EaseType.easeInExpo));
	}
}
