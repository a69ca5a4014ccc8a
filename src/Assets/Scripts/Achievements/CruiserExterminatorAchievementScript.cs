/*
 * Unlocks the cruiser exterminator achievement through the shared full-ship logic, using the
 * Cruiser model's square count as the expected hits.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/CruiserExterminatorAchievementScript")]
public class CruiserExterminatorAchievementScript : FullShipExterminatorBaseScript
{    
    public CruiserExterminatorAchievementScript() : base(
        GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.CruiserExterminatorID,
        ShipScript.GetSquaresByModel(ShipModel.Cruiser))
    {    
    }    
}
