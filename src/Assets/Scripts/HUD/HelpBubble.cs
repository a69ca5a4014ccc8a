/// <summary>
/// Four help bubble kinds; Bonus is 0 and so the default value.
/// </summary>
public enum HelpBubble
{
	Bonus,
	Deploy,
	Fire,
	ForceField
}
