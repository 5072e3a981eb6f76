/*
 * Plays clips from Sounds on this object's AudioSource. Checksound plays one clip once and stops
 * the source after half a second; Checksoundloop sets a clip and loops it.
 */
using UnityEngine;

public class Leveleditorsound : MonoBehaviour
{
	public AudioClip[] Sounds;

	public Leveleditorsound()
	{

	}

	void Start()
	{

	}

	void Checksound(int Number)
	{
		audio.clip = Sounds[Number];
		if (!audio.isPlaying)
		{
			audio.PlayOneShot(Sounds[Number]);
		}
		audio.loop = false;
		Invoke("Stopsound", 0.5f);
	}

	void Checksoundloop(int Number)
	{
		audio.clip = Sounds[Number];
		if (!audio.isPlaying)
		{
			audio.Play();
		}
		audio.loop = true;
	}

	void Stopsound()
	{
		audio.Stop();
	}

}
