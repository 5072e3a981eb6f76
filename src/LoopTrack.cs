/*
 * Scrolls the Objects transforms along their local x by 0.5 each frame. Any of the first eight
 * that reaches world x -400.292 or less jumps back to local x 882.4983, so they cycle endlessly.
 */
using UnityEngine;

public class LoopTrack : MonoBehaviour
{

	public Transform[] Objects;

	public int Limit;

	private float[] Startpos = new float[6];

	private float[] Posz = new float[6];

	public LoopTrack()
	{

	}

	void Start()
	{
	}

	void Changepos()
	{
	}

	void Update()
	{
		// The eight wrap checks sit inside the loop with fixed indexes, so Objects must hold at
		// least eight entries and the checks repeat once per element.
		for (int i = 0; i < Objects.Length; i++) 
		{
			if (Objects[0].transform.position.x <= -400.292f) 
			{
				// The new local position reuses the world y and z as local values.
				Objects[0].transform.localPosition = new Vector3(882.4983f,Objects[0].transform.position.y,Objects[0].transform.position.z);
			}
			if (Objects[1].transform.position.x <= -400.292f) 
			{
				Objects[1].transform.localPosition = new Vector3(882.4983f,Objects[1].transform.position.y,Objects[1].transform.position.z);
			}
			if (Objects[2].transform.position.x <= -400.292f) 
			{
				Objects[2].transform.localPosition = new Vector3(882.4983f,Objects[2].transform.position.y,Objects[2].transform.position.z);
			}
			if (Objects[3].transform.position.x <= -400.292f) 
			{
				Objects[3].transform.localPosition = new Vector3(882.4983f,Objects[3].transform.position.y,Objects[3].transform.position.z);
			}
			if (Objects[4].transform.position.x <= -400.292f) 
			{
				Objects[4].transform.localPosition = new Vector3(882.4983f,Objects[4].transform.position.y,Objects[4].transform.position.z);
			}
			if (Objects[5].transform.position.x <= -400.292f) 
			{
				Objects[5].transform.localPosition = new Vector3(882.4983f,Objects[5].transform.position.y,Objects[5].transform.position.z);
			}
			if (Objects[6].transform.position.x <= -400.292f) 
			{
				Objects[6].transform.localPosition = new Vector3(882.4983f,Objects[6].transform.position.y,Objects[6].transform.position.z);
			}
			if (Objects[7].transform.position.x <= -400.292f) 
			{
				Objects[7].transform.localPosition = new Vector3(882.4983f,Objects[7].transform.position.y,Objects[7].transform.position.z);
			}
			// The step is per frame and not scaled by deltaTime.
			Objects[i].transform.Translate(-0.5f,0,0);
		}
	}

}
