/*
 * Runs the score menu through DefaultScoreMenuStrategy. Initialize hides the leaderboard or
 * achievements button when the game version's social gaming network manager does not support it,
 * and the button handlers forward to the strategy.
 */
using UnityEngine;
using Skahal.Localization;

using iBattleships.Versioning;
using iBattleships.Menu.Strateties;
using iBattleships.Menu.Strateties.Defaults;

[AddComponentMenu("iBattleships/Menu/ScoreMenuController")]
public class ScoreMenuController : MenuControllerWithStrategyBase<IScoreMenuStrategy> 
{
	public UIButton WorldRankingButton;
	public UIButton AchievementsButton;

	public ScoreMenuController () : base(new DefaultScoreMenuStrategy ())
	{
		Instance	= this;
	}

	#region Instance

	public static ScoreMenuController Instance	{ get; private set; }

	#endregion

	protected override void Initialize ()
	{
		base.Initialize ();

		IGameVersionSocialGamingNetworkManager socialGamingNetworkManager	= GameVersionProvider.SocialGamingNetworkManager;

		if (!socialGamingNetworkManager.SupportsLeaderboards) {
			WorldRankingButton.Hide (true);
		}

		if (!socialGamingNetworkManager.SupportsAchievements) {
			AchievementsButton.Hide (true);
		}
	}

	protected override void Globalize ()
	{
		ITextGlobalization i18n	= Globalization.Texts;
		WorldRankingButton.Text	= i18n.Leaderboards;
		AchievementsButton.Text	= i18n.Achievements;
	}

	protected override void Hide ()
	{
		// The strategy's HideMenu runs before the base hide, the opposite order from the
		// multiplayer menu.
		Strategy.HideMenu ();
		base.Hide ();
	}

	public void ShowWorldRanking ()
	{
		Strategy.ShowWorldRanking ();
	}

	public void ShowAchievements ()
	{
		Strategy.ShowAchievements ();
	}
}
