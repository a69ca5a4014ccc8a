/// <summary>
/// Four AI levels, from Easy as 0 (the default) up to Extreme as 3.
/// </summary>
public enum SinglePlayerAILevel
{
	Easy,
	Medium,
	Hard,
	Extreme
}
