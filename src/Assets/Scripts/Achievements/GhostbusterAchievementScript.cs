/*
 * Unlocks the ghostbuster achievement when a ghost ship sinks during the player's turn.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/Ghostbuster Achievement Script")]    
public class GhostbusterAchievementScript : AchievementBaseScript
{    
    public GhostbusterAchievementScript() : base(GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.GhostbusterID)
    {    
    }
    
    void OnShipSank(GameObject ship)
    {
        if (PlayerScript.Instance.IsMyTurn && ShipScript.GetModel(ship) == ShipModel.GhostShip)
        {
            Unlock();
        }
    }
}
