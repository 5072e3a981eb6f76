using UnityEngine;

public class DontDestroySoundSource : MonoBehaviour {

	private GameObject[] _audioSources;
	void Start () 
	{
		AudioListener.volume = StaticVariables.volume;
		DontDestroyOnLoad(transform.gameObject);
		_audioSources = GameObject.FindGameObjectsWithTag("AudioSource");
		// Keeps a source that was there before this one and destroys the extra copies that come in
		// with reloaded scenes, whatever order the tag search gives.
		if(_audioSources.Length > 1)
		{
			if(_audioSources[0] == gameObject)
			{
				_audioSources[0] = _audioSources[1];
				_audioSources[1] = gameObject;
			}
			for(int i=1;i < _audioSources.Length; i++)
			{
				Destroy(_audioSources[i]);
			}
		}
		
	}

	void OnDisable()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeSound(AudioClip _audio)
	{
		// Resets the volume each time so a new clip always plays at full level.
		audio.volume = 1;
		audio.clip = _audio;
		audio.Play();
	}

}
