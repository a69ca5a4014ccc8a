/*
 * Implements the achievements interface with fixed values: every ID property and both ID methods
 * return string.Empty, whatever their arguments. It has no fields or state, so every instance
 * behaves the same, unlike the iOS manager, which stores a distinct string for each achievement
 * and builds the in-a-row and combo IDs from their counts.
 */
namespace iBattleships.Versioning
{
    public class SimpleGameVersionAchievementsManager : IGameVersionAchievementsManager
    {
        #region Constructors

        /// <summary>
        /// The constructor does nothing, since there is no state to set up.
        /// </summary>
        public SimpleGameVersionAchievementsManager()
        {
        }
        #endregion
    
        #region Public methods

        /// <summary>
        /// shipsInARow is ignored, so 3 and 5 give the same result, where the iOS manager gives
        /// "3xInARow" and "5xInARow".
        /// </summary>
        public string GetInARowID(int shipsInARow)
        {
            return string.Empty;
        }
        
        /// <summary>
        /// comboHits is ignored in the same way.
        /// </summary>
        public string GetComboID(int comboHits)
        {
            return string.Empty;
        }
        #endregion

        #region Properties

        /// <summary>
        /// These properties have getters only and no backing field, so nothing can change what they
        /// return, and none is virtual.
        /// </summary>
        public string IAmInID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string PvPSupremacyID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string EasyGetsEasierID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string MediumGetsEasierID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string HardGetsEasierID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string TreasureHunterID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string BullseyeID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string GhostbusterID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string TimeAttackID
        {
            get
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// This is the value WeAllLiveInAAchievementScript passes to its base constructor when the
        /// provider returns this manager.
        /// </summary>
        public string WeAllLiveInAID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string BeginnersLuckID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string BattleHolicID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string OldSchoolID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string PerfectID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string TheUndefeatedID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string CannonToKillAFlyID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string CruiserExterminatorID
        {
            get
            {
                return string.Empty;
            }
        }
        
        public string AircraftCarrierExterminatorID
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
