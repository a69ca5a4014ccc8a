/*
 * Base holding the review link; only subclasses can set it, and it is null until they do.
 */
namespace iBattleships.Versioning
{
	public abstract class GameVersionLinksManagerBase : IGameVersionLinksManager
	{
		#region Constructors

		protected GameVersionLinksManagerBase()
		{
		}

		#endregion

        #region Properties

        public string ReviewLink
        {
            get;
            protected set;
        }
        #endregion
    }
}
