/*
 * On a won game, unlocks the achievement whose ID the constructor reads from the versioned
 * achievements manager, but only when the player's board has exactly one hit left on real ships
 * and a battleship holds that hit.
 */
using UnityEngine;
using iBattleships.Versioning;
using iBattleships.Ships;

[AddComponentMenu("iBattleships/Scores/WeAllLiveInAAchievementScript")]
public class WeAllLiveInAAchievementScript : AchievementBaseScript 
{
	#region Constructors

    public WeAllLiveInAAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.WeAllLiveInAID)
    {

	}

	#endregion
	
	#region Messaged methods

	private void OnGameOver(bool playerHasWon)
	{
        if (playerHasWon)
        {
		    var boardScript = BoardScript.PlayerBoardScript;

            // The board-wide count is checked first, so the loop over ships runs only when a
            // single hit remains; the loop does not break, so every matching ship calls Unlock.
            if (boardScript.GetRemainingHitsOfRealShips() == 1)
            {
                var ships = boardScript.Ships;

                for (int i = 0, count = ships.Count; i < count; i++)
                {
                    var shipScript = ships[i].GetComponent<ShipScript>();

                    if (shipScript.GetModel() == ShipModel.Battleship && shipScript.RemainingHits == 1)
                    {
                        Unlock();
                    }
                }
            }
        }
	}

	#endregion
}
