/*
 * Posts the player's world-ranking score to the social gaming network, on demand and after a won
 * game, when the platform supports leaderboards. The leaderboard object is built once in the
 * static constructor and stays null otherwise, so each use is gated by the same
 * SupportsLeaderboards check.
 */
using UnityEngine;
using iBattleships.Versioning;

[RequireComponent(typeof(MessageReceiverScript))]
public class LeaderboardManagerScript : MonoBehaviour 
{
	#region Fields

	public static readonly SGNLeaderboard WorldRankingLeaderboard;
	private float EarningRatingFactor = 0.05f;

	#endregion
	
	#region Constructors

	static LeaderboardManagerScript()
	{
        if (GameVersionProvider.SocialGamingNetworkManager.SupportsLeaderboards)
        {
            WorldRankingLeaderboard = new SGNLeaderboard(GameVersionProvider.SocialGamingNetworkManager.LeaderboardsManager.WorldRankingId);
        }
	}

    #endregion

	#region Messaged methods

	private void OnGameOver(bool playerHasWon)
	{
		SubmitHighscore(playerHasWon);
	}

	#endregion
	
	#region Private methods

    private void SubmitHighscore(bool playerHasWon)
	{
        // A loss reaches UpdatePlayerRating too, but it posts nothing for a loss.
        UpdatePlayerRating(playerHasWon, EnemyInfo.Rating);
	}

    private void UpdatePlayerRating(bool playerHasWon, int enemyRating)
	{
		if (playerHasWon && GameVersionProvider.SocialGamingNetworkManager.SupportsLeaderboards)
		{
			int playerRating = PlayerInfo.Rating;
			// The score is the current rating plus the gain scaled by 100 and rounded by
			// Convert.ToInt64; PlayerInfo.Rating itself is not written here.
			WorldRankingLeaderboard.Score =  playerRating + System.Convert.ToInt64(CalculateVictoryEarningRating(playerRating, enemyRating) * 100);
            SGN.LeaderboardManager.UpdateLeaderboard(WorldRankingLeaderboard);
		}
	}
	
	private float CalculateVictoryEarningRating(int playerRating, int enemyRating)
	{
		// Example: player 1000 and enemy 2000 give 0.05 * 2 + 0.01 = 0.11, posted as 1000 + 11 =
		// 1011; equal ratings give 0.06, posted as the rating plus 6.
		return EarningRatingFactor * (enemyRating / (float) playerRating) + 0.01f;
	}

	#endregion
	
	#region Public methods
    
    public static void ReportLocalRating()
    {
        if (GameVersionProvider.SocialGamingNetworkManager.SupportsLeaderboards)
        {
            WorldRankingLeaderboard.Score = PlayerInfo.Rating;
            SGN.LeaderboardManager.UpdateLeaderboard(WorldRankingLeaderboard);
        }
    }

	#endregion
}
