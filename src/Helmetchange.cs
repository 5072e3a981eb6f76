/*
 * Puts rider outfit textures on this object, the Jersey object and the Paint object by loading
 * numbered textures from Resources. Outside the Menu scene, Start applies either one pack index to
 * all three parts or separate helmet, jersey and pants indices, depending on Menu.packcount. The
 * View methods do the same using a second set of Menu values.
 */
using UnityEngine;

public class Helmetchange : MonoBehaviour {
	public GameObject Jersey;
	public GameObject Paint;

	// Use this for initialization
	void Start () {
	if (Application.loadedLevelName != "Menu") {
				// Any packcount other than 1 uses the shared pack index for all three parts.
				if (Menu.packcount != 1) {
						Changepacktexture ();
				} else {
						Changehelmettexture ();
						Changejersytexture ();
						Changepainttexture ();
				}
		
		}		
	}
	
	public void  Changehelmettexture()
	{
		// The path is the prefix plus the number, so 3 loads Helmets/Helmet3; a missing asset
		// gives null, which clears the texture.
		this.transform.renderer.material.mainTexture = Resources.Load("Helmets/Helmet"+Menu.counthelmet) as Texture2D;
	}
	
	public void Changejersytexture()
	{
		Jersey.transform.renderer.material.mainTexture = Resources.Load("Jersey/jersy"+Menu.countjersey) as Texture2D;
	}
	
	public void Changepainttexture()
	{
		Paint.transform.renderer.material.mainTexture = Resources.Load("Pants/pant"+Menu.countpaint) as Texture2D;
	}
	
	public void  Changepacktexture()
	{
		this.transform.renderer.material.mainTexture = Resources.Load("Helmets/Helmet"+Menu.countpack) as Texture2D;
		Jersey.transform.renderer.material.mainTexture = Resources.Load("Jersey/jersy"+Menu.countpack) as Texture2D;
		Paint.transform.renderer.material.mainTexture = Resources.Load("Pants/pant"+Menu.countpack) as Texture2D;

	}
	

	
	public void Viewhelmettexture()
	{
		this.transform.renderer.material.mainTexture = Resources.Load("Helmets/Helmet"+Menu.helmetcount) as Texture2D;
	}
	
	public void Viewjersytexture()
	{
		Jersey.transform.renderer.material.mainTexture = Resources.Load("Jersey/jersy"+Menu.jerseycount) as Texture2D;
	}
	
	public void Viewpainttexture()
	{
		Paint.transform.renderer.material.mainTexture = Resources.Load("Pants/pant"+Menu.paintcount) as Texture2D;
	}
	
	public void  Viewpacktexture()
	{
		this.transform.renderer.material.mainTexture = Resources.Load("Helmets/Helmet"+Menu.packcount) as Texture2D;
		Jersey.transform.renderer.material.mainTexture = Resources.Load("Jersey/jersy"+Menu.packcount) as Texture2D;
		Paint.transform.renderer.material.mainTexture = Resources.Load("Pants/pant"+Menu.packcount) as Texture2D;
	}
}
