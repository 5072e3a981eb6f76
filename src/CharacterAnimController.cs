/*
 * On the selection screen it loops two clips, crossfading every _delay seconds through alternating
 * Invoke calls. Elsewhere it plays the clip named after bikeNumber plus one.
 */
using UnityEngine;

public class CharacterAnimController : MonoBehaviour {
	private Animation _self ;
	public bool characterSelction ;
	// Use this for initialization
	public AnimationClip _clip1 ;
	public AnimationClip _clip2 ;
	public float _delay ;
	void Start ()
	{
		if(!characterSelction)
			{
				SetAnimation();
			}
		else 
		{
			// OnEnable has started the loop already; cancelling it keeps one loop running.
			CancelInvoke() ;
			SetIdleAnimation () ;
		}
	}
	
	void OnEnable () {
		// _self is fetched here because OnEnable runs before Start, which uses it.
		_self = GetComponent<Animation>();
		if(characterSelction)
		{
			// Cancelling first keeps a re-enable from running two loops at once.
			CancelInvoke() ;
			SetIdleAnimation () ;
		}
	}
	void SetIdleAnimation()
	{
		_self.CrossFade (_clip1.name, 1f);
		Invoke ("After", _delay);
	}
	void After()
	{
		_self.CrossFade (_clip2.name, 1f);
		Invoke ("SetIdleAnimation", _delay);
	}
	void SetAnimation()
	{
		// For example, bikeNumber 0 plays the clip named "1".
		_self.animation.Play ("" + (StaticVariables.bikeNumber + 1));
	}
}
