/// <summary>
/// The modes that GameUI switches on.
/// </summary>
public enum GameMode
{
	GAMEPLAY,
	PAUSE,
	GAMEOVER
}
