/*
 * Holds whether the quit and score menu items exist, fixed at construction; the score flag
 * defaults to true.
 */
namespace iBattleships.Versioning
{
	public class SimpleGameVersionUIManager : IGameVersionUIManager
	{
		#region Constructors

		public SimpleGameVersionUIManager(bool hasQuitMenuItem, bool hasScoreMenuItem = true)
		{
			HasQuitMenuItem = hasQuitMenuItem;
			HasScoreMenuItem = hasScoreMenuItem;
		}
		#endregion

		#region Properties

		public bool HasQuitMenuItem { get; private set; }

		public bool HasScoreMenuItem { get; private set; }
		#endregion
	}
}
