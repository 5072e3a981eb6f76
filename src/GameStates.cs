/// <summary>
/// Three states a game can be in.
/// </summary>
public enum GameStates
{
	GameStarted = 0,
	GamePaused = 1,
	GameEnd = 2,
}
