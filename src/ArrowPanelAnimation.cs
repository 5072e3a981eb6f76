/*
 * Scrolls a material's texture offset over time to animate an arrow panel, vertically when front
 * is set and horizontally otherwise.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour
{
	public bool StartAnimation = true;
	public float AnimationSpeed = 1f;
	public bool ToLeft;
	public bool backward;
	public bool front;
	public float offset;
	public int indexValue;

	private void FixedUpdate()
	{
		// offset is rebuilt from total time on each step, so with AnimationSpeed 1 it reads 3 at
		// three seconds; backward or ToLeft negate it.
		offset = (Time.time * AnimationSpeed);
		if (front)
		{
			if(backward)
			{
				offset*=(-1);
			}
			renderer.materials[indexValue].mainTextureOffset = new Vector2(renderer.materials[indexValue].mainTextureOffset.x , offset);
			if (offset >= 10 || offset <= -10)
			{
				offset = 0;
			}
		}
		else
		{
			if(ToLeft)
			{
				offset*=(-1);
			}
			renderer.materials[indexValue].mainTextureOffset = new Vector2(offset , renderer.materials[indexValue].mainTextureOffset.y);
			if (offset >= 10 || offset <= -10)
			{
				offset = 0;
			}
		}
	}
}
