using UnityEngine;

public class DontDestroySoundSource : MonoBehaviour {

	private GameObject[] _audioSources;
	void Start () 
	{
		AudioListener.volume = StaticVariables.volume;
		DontDestroyOnLoad(transform.gameObject);
		_audioSources = GameObject.FindGameObjectsWithTag("AudioSource");
		// Keeps the first persistent source found and destroys the extra copies that come in with
		// reloaded scenes.
		if(_audioSources.Length > 1)
		{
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
