/*
 * Unlocks the aircraft carrier exterminator achievement through the shared full-ship logic,
 * passing the square count that ShipScript reports for the Battleship model.
 */
using iBattleships.Versioning;
using UnityEngine;

[AddComponentMenu("iBattleships/Scores/AircraftCarrierExterminatorAchievementScript")]
public class AircraftCarrierExterminatorAchievementScript : FullShipExterminatorBaseScript
{    
    public AircraftCarrierExterminatorAchievementScript() : base(
        GameVersionProvider.SocialGamingNetworkManager.AchievementsManager.AircraftCarrierExterminatorID,
        ShipScript.GetSquaresByModel(ShipModel.Battleship))
    {
    }
}
