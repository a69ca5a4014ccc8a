/// <summary>
/// Three game modes; SinglePlayer is 0 and so the default value.
/// </summary>
public enum GameMode
{
	SinglePlayer,
	Multiplayer,
	Buddies
}
