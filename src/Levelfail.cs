/*
 * Builds the level-fail screen when this script starts. It scales each child GUI texture to the
 * screen, fades in the background, box and title, and slides the three buttons to x 0.42. It runs
 * the fail page actions at 0.7 s and freezes time at 1.1 s.
 */
using UnityEngine;
using BalaTMGameSetupOct;

public class Levelfail : MonoBehaviour
{

	public Levelfail()
	{

	}

	void Start()
	{
		// Each child's inset is sized from Guitexscale's ydashval and zval after
		// buttoncalculations gets the child's size against a 1280×720 reference; both sides divide
		// Screen.width.
		foreach (Transform child in base.transform)
		{
			Guitexscale.buttoncalculations(child.guiTexture.pixelInset.width, child.guiTexture.pixelInset.height, 1280f, 720f);
			child.guiTexture.pixelInset = (new Rect(0f, 0f, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval));
		}
		GameObject.Find("Levelfailbg").guiTexture.pixelInset = (new Rect(0f, 0f, Screen.width, Screen.height));
		iTween.FadeTo(GameObject.Find("Levelfailbg"), iTween.Hash(new object[]
		{
			"alpha",
			0.25,
			"time",
			0.5f,
			"delay",
			0.5,
			"easetype",
			"easeOutExpo"
		}));
		iTween.FadeTo(GameObject.Find("Levelfailbox"), iTween.Hash(new object[]
		{
			"alpha",
			0.5,
			"time",
			0.5f,
			"delay",
			0.5,
			"easetype",
			"easeOutExpo"
		}));
		iTween.FadeTo(GameObject.Find("Levelfailtitle"), iTween.Hash(new object[]
		{
			"alpha",
			0.5,
			"time",
			0.5f,
			"delay",
			0.5,
			"easetype",
			"easeOutExpo"
		}));
		iTween.MoveTo(GameObject.Find("LevelHome"), iTween.Hash(new object[]
		{
			"x",
			0.42,
			"time",
			0.5f,
			"delay",
			0.5,
			"easetype",
			"easeOutExpo"
		}));
		iTween.MoveTo(GameObject.Find("LevelMoregames"), iTween.Hash(new object[]
		{
			"x",
			0.42,
			"time",
			0.5f,
			"delay",
			0.5,
			"easetype",
			"easeOutExpo"
		}));
		iTween.MoveTo(GameObject.Find("LevelReplay"), iTween.Hash(new object[]
		{
			"x",
			0.42,
			"time",
			0.5f,
			"delay",
			0.5,
			"easetype",
			"easeOutExpo"
		}));
		// Every tween starts at 0.5 s and lasts 0.5 s, so all end at 1.0 s, before pause sets
		// timeScale to 0 at 1.1 s.
		base.Invoke("pause", 1.1f);
		base.Invoke("adddelay", 0.7f);
		Editortarget.ispaused = true;

	}

	void adddelay()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page);
	}
	
	void pause()
	{
		Time.timeScale = 0f;
	}
}
