using System.Collections.Generic;

/// <summary>
/// Holds the online user-level list that SliderControlVertical turns into tiles.
/// </summary>
public class MironoJsonListParser
{
	public static List<LVO> AllUserLevelsList = new List<LVO>();
}
