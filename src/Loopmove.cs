/*
 * Rolls its object along world back at speed units per second while enabled.
 */
using UnityEngine;

public class Loopmove : MonoBehaviour {

	public float speed = 1f;

	void Update () {
		transform.position += Vector3.back * speed * Time.deltaTime;
	}
}
