/*
 * Per-version UI flags controlling whether the quit and score menu items are shown.
 */
namespace iBattleships.Versioning
{
	public interface IGameVersionUIManager
	{
		bool HasQuitMenuItem { get; }
		bool HasScoreMenuItem { get; }
	}
}
