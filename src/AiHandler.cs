/*
 * Unity component holding coin, life, animation-name and particle settings, with empty virtual
 * hooks that derived components can override.
 */
using UnityEngine;

public class AiHandler : MonoBehaviour {

	public int _CoinsValue;
	public int _LiveValue;
	public string _DieAnimation;
	public GameObject _ParticleEffect;


	/// <summary>
	/// Each hook does nothing in this class, so calls have effect only through an override.
	/// </summary>
	public virtual void HitScore()
	{

	}

	public virtual void HitCoins()
	{
		
	}

	public virtual void Live()
	{
	}

	public virtual void DieAiEffect()
	{

	}
}
