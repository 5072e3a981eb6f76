/*
 * Finds a GUI texture by name and fits it to the screen as FixItFit does: textures tagged bg fill
 * the screen, the others stay centred and are scaled from their size against a 1280 wide reference.
 */
using UnityEngine;

public class GUIItils
{
	public static GUITexture FindAndFit(string name)
	{
		GUITexture tex = GameObject.Find(name).guiTexture;
		if (tex.gameObject.tag == "bg")
		{
			tex.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		}
		else
		{
			Guitexscale.buttoncalculations(tex.pixelInset.width, tex.pixelInset.height, 1280f, 720f);
			tex.pixelInset = new Rect(-(Screen.width / Guitexscale.ydashval) / 2, -(Screen.width / Guitexscale.zval) / 2, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}
		return tex;
	}
}
