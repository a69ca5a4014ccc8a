/// <summary>
/// A marker interface with no members: a type counts as a bonus by implementing it.
/// </summary>
public interface IBonus
{
}
