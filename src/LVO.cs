/*
 * One entry of the online user-level list: the level code, its author and how often it was played.
 */
public class LVO
{
	public string levelname = string.Empty;
	public string uname = string.Empty;
	public int played;
}
