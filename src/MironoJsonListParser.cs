using System.Collections.Generic;

/// <summary>
/// Holds the online user-level list that SliderControlVertical turns into tiles. Levels count from
/// 1, as the list's pages do (1, 101, 201, ...): entry 0 holds no level.
/// </summary>
public class MironoJsonListParser
{
	public static List<LVO> AllUserLevelsList = new List<LVO> { new LVO() };
}
