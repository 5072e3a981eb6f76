/*
 * Scrolls a shared material's texture along one axis over time.
 */
using UnityEngine;

public class RotateTexture : MonoBehaviour 
{
	public bool xAxis;
	public bool yAxis;
	
	Material _mat;
	
	public float offset;
	public float scrollSpeed;
	
	// Use this for initialization
	void Start () 
	{
		_mat = renderer.sharedMaterial;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The offset comes from total elapsed time and is not accumulated; if both axes are set, y
		// wins because it is assigned last.
		offset = Time.time*scrollSpeed;
		
		if(xAxis)
			_mat.mainTextureOffset = new Vector2(offset,0);
		
		if(yAxis)
			_mat.mainTextureOffset = new Vector2(0,offset);
	}
}
