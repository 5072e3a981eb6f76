/*
 * Jitters the camera by a random offset of up to shakeAmount while the static shake counter is
 * positive, and drains the counter by decreaseFactor per second.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public Transform camTransform;
	public static float shake = 0f;
	public float shakeAmount = 10f;
	public float decreaseFactor = 100f;
	
	Vector3 originalPos;
	
	void Awake(){
		if(camTransform == null)
			camTransform = GetComponent(typeof(Transform)) as Transform;
	}
	
	void OnEnable(){
		originalPos = camTransform.localPosition;
	}
	void Update(){
		
		if(shake > 0){
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			// With decreaseFactor 100, a shake value of 1 is used up in 0.01 seconds; then the
			// camera is back where it was.
			shake -= Time.deltaTime * decreaseFactor;
			if(shake <= 0)
				camTransform.localPosition = originalPos;
		}
	}
}
