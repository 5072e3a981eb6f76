/*
 * Slides a GUI element in from an offset to where it was placed, on Start and again each time
 * CallStart is called.
 */
using UnityEngine;

public class MoveUIBase : MonoBehaviour {

	public Vector3 _startOffset = new Vector3(0, -1, 0);
	public float _time = 0.5f;
	Vector3 _placed;

	void Awake () {
		_placed = transform.position;
	}

	void Start () {
		CallStart();
	}

	public void CallStart()
	{
		transform.position = _placed + _startOffset;
		iTween.MoveTo(gameObject, iTween.Hash("position", _placed, "time", _time, "easetype", iTween.EaseType.easeOutExpo));
	}
}
