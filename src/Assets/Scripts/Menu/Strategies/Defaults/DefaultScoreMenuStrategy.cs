/*
 * Passes the score menu's world ranking and achievements requests on to the UIManager of SGN; its
 * initialize, destroy and hide hooks do nothing.
 */
namespace iBattleships.Menu.Strateties.Defaults
{
	public class DefaultScoreMenuStrategy: IMenuStrategy, IScoreMenuStrategy 
	{
		public DefaultScoreMenuStrategy ()
		{
		}

		#region IScoreMenuStrategy

		public void ShowWorldRanking ()
		{
			SGN.UIManager.ShowLeaderboards ();
		}
		
		public void ShowAchievements ()
		{
			SGN.UIManager.ShowAchievements ();
		}

		#endregion

		#region IMenuStrategy

		public void Initialize ()
		{
			
		}

		public void Destroy ()
		{
			
		}

		public void HideMenu ()
		{
			
		}

		#endregion
	}
}
