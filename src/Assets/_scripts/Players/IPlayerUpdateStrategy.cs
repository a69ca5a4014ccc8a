/// <summary>
/// A swappable strategy that updates the PlayerScript it is given.
/// </summary>
public interface IPlayerUpdateStrategy
{
	void Update(PlayerScript player);
}
