/*
 * Supplies the review link string for one game version.
 */
namespace iBattleships.Versioning
{
	public interface IGameVersionLinksManager
	{
		string ReviewLink { get; }
	}
}
