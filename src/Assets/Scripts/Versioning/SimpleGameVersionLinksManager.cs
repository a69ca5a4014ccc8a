/*
 * Links manager whose review link is set once from the constructor argument.
 */
namespace iBattleships.Versioning
{
	public class SimpleGameVersionLinksManager : GameVersionLinksManagerBase
	{
        #region Constructors

        public SimpleGameVersionLinksManager(string reviewLink)
        {
            ReviewLink = reviewLink;
        }
        #endregion
	}
}
