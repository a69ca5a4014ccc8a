/*
 * Achievement identifiers for one game version, exposed as one read-only string per achievement so
 * that each platform edition can supply its own IDs.
 */
namespace iBattleships.Versioning
{
	public interface IGameVersionAchievementsManager
	{
		string IAmInID { get; }
		string PvPSupremacyID { get; }
		string EasyGetsEasierID { get; }
		string MediumGetsEasierID { get; }
		string HardGetsEasierID { get; }
		string TreasureHunterID { get; }
		string BullseyeID { get; }
		string GhostbusterID { get; }
		string TimeAttackID { get; }
		string WeAllLiveInAID { get; }
		string BeginnersLuckID { get; }
		string BattleHolicID { get; }
		string OldSchoolID { get; }
		string PerfectID { get; }
		string TheUndefeatedID { get; }
		string CannonToKillAFlyID { get; }
		string CruiserExterminatorID { get; }
		string AircraftCarrierExterminatorID { get; }

		/// <summary>
		/// Streak and combo achievements are looked up by count rather than through fixed
		/// properties, so the implementation decides which counts map to an ID.
		/// </summary>
		string GetInARowID(int shipsInARow);
		string GetComboID(int comboHits);
	}
}
