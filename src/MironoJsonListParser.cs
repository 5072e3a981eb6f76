using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Holds the online user-level list that SliderControlVertical turns into tiles. Levels count from
/// 1, as the list's pages do (1, 101, 201, ...): entry 0 holds no level. getUserLevels fills it from
/// the game server's JSON list of levels and has the list page build its tiles, or, when the server
/// doesn't answer, show its no-data text.
/// </summary>
public class MironoJsonListParser
{
	public static List<LVO> AllUserLevelsList = new List<LVO> { new LVO() };
	static string userLevelsURL = "http://bribevia.example/levels/userlevels.php";

	public static IEnumerator getUserLevels()
	{
		WWW www = new WWW(userLevelsURL);
		yield return www;

		if (www.error == null)
		{
			AllUserLevelsList.AddRange(JsonSerializer.Deserialize<List<LVO>>(www.text, new JsonSerializerOptions { IncludeFields = true }));
		}
		SliderControlVertical.mee.createTiles(1);
	}
}
