/*
 * Supplies the iOS achievement IDs: the constructor gives each property one fixed string, and the
 * in-a-row and combo IDs are built from their count. The setters are protected and the two methods
 * are virtual, so a subclass can replace any value after this constructor runs or change how
 * counts become IDs.
 */
namespace iBattleships.Versioning.iOS
{
    public class iOSGameVersionAchievementsManager : IGameVersionAchievementsManager
    {
        #region Constructors

        public iOSGameVersionAchievementsManager()
        {
            // Each literal is handed out unchanged by its property; none is checked or transformed
            // here.
            IAmInID = "I_am_in";
            PvPSupremacyID = "PvP_Supremacy";
            EasyGetsEasierID = "Easy_gets_easier";
            MediumGetsEasierID = "Medium_gets_easier";
            HardGetsEasierID = "Hard_gets_easier";
            TreasureHunterID = "Treasure_Hunter";
            BullseyeID = "Bullseye";
            GhostbusterID = "Ghostbuster";
            TimeAttackID = "Time_Attack";
            // WeAllLiveInAAchievementScript reads this property through the provider and passes it
            // to its base constructor.
            WeAllLiveInAID = "We_all_live_in_a";
            BeginnersLuckID = "Beginner_s_luck";
            BattleHolicID = "Battle_holic";
            OldSchoolID = "Old_School";
            PerfectID = "Perfect";
            TheUndefeatedID = "The_Undefeated";
            CannonToKillAFlyID = "Cannon_to_kill_a_fly"; 
            CruiserExterminatorID = "Cruiser_Exterminator";
            AircraftCarrierExterminatorID = "Aircraft_Carrier_Exterminator";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Public getters with protected setters: outside code reads the IDs, and only this class
        /// and its subclasses assign them.
        /// </summary>
        public string IAmInID
        {
            get;
            protected set;
        }
        
        public string PvPSupremacyID
        {
            get;
            protected set;
        }
        
        public string EasyGetsEasierID
        {
            get;
            protected set;
        }
        
        public string MediumGetsEasierID
        {
            get;
            protected set;
        }
        
        public string HardGetsEasierID
        {
            get;
            protected set;
        }
        
        public string TreasureHunterID
        {
            get;
            protected set;
        }
        
        public string BullseyeID
        {
            get;
            protected set;
        }
        
        public string GhostbusterID
        {
            get;
            protected set;
        }
        
        public string TimeAttackID
        {
            get;
            protected set;
        }
        
        public string WeAllLiveInAID
        {
            get;
            protected set;
        }
        
        public string BeginnersLuckID
        {
            get;
            protected set;
        }
        
        public string BattleHolicID
        {
            get;
            protected set;
        }
        
        public string OldSchoolID
        {
            get;
            protected set;
        }

        public string PerfectID
        {
            get;
            protected set;
        }
        
        public string TheUndefeatedID
        {
            get;
            protected set;
        }
        
        public string CannonToKillAFlyID
        {
            get;
            protected set;
        }
        
        public string CruiserExterminatorID
        {
            get;
            protected set;
        }
        
        public string AircraftCarrierExterminatorID
        {
            get;
            protected set;
        }
        #endregion
        #region Public methods
        public virtual string GetInARowID(int shipsInARow)
        {
            // Example: 3 gives "3xInARow"; there is no range check, so 0 and -1 give "0xInARow"
            // and "-1xInARow".
            return shipsInARow + "xInARow";
        }
        
        public virtual string GetComboID(int comboHits)
        {
            // The same pattern: 5 gives "5xCombo".
            return comboHits + "xCombo";
        }


        #endregion
    }
}
