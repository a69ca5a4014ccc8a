/*
 * Appends an edition suffix to iOS achievement IDs for the classic editions, and the older and
 * later IDs may use different suffixes. The constructor computes the older IDs under the old
 * suffix, then switches to the new suffix for the three later IDs. The new suffix also applies to
 * GetInARowID and GetComboID.
 */
using Skahal.Logging;
using UnityEngine;

namespace iBattleships.Versioning.iOS.Classic
{
    public class iOSClassicGameVersionAchievementsManager : iOSGameVersionAchievementsManager
    {
        #region Fields

        /// <summary>
        /// Suffix GetId uses: the old one only during the first part of the constructor, the new
        /// one afterwards.
        /// </summary>
        private string m_achievementIDSuffix;

        #endregion

        #region Constructors

        public iOSClassicGameVersionAchievementsManager(string oldAchievementsIDSuffix, string newAchievementsIDSuffix)
        {
            //Updated after classic release
            m_achievementIDSuffix = oldAchievementsIDSuffix;

            IAmInID = GetId("736172");
            PvPSupremacyID = GetId("736212");
            EasyGetsEasierID = GetId("736182");
            MediumGetsEasierID = GetId("736192");
            HardGetsEasierID = GetId("736202");
            TreasureHunterID = GetId("736132");
            BullseyeID = GetId("736142");
            GhostbusterID = GetId("735202");
            TimeAttackID = GetId("736222");
            WeAllLiveInAID = GetId("736152");
            BeginnersLuckID = GetId("736242");
            BattleHolicID = GetId("735212");
            OldSchoolID = GetId("736112");
            PerfectID = GetId("736122");
            TheUndefeatedID = GetId("736252");

            //Updated only after classic ww release
            m_achievementIDSuffix = newAchievementsIDSuffix;
            // These read the values the properties already hold and add the new suffix to them, so
            // they must run after the switch above.
            CannonToKillAFlyID = GetId(CannonToKillAFlyID); 
            CruiserExterminatorID = GetId(CruiserExterminatorID);
            AircraftCarrierExterminatorID = GetId(AircraftCarrierExterminatorID);
        }
        #endregion

        #region Public methods
        public override string GetInARowID(int shipsInARow)
        {
            return GetId(base.GetInARowID(shipsInARow));
        }
        
        public override string GetComboID(int comboHits)
        {
            return GetId(base.GetComboID(comboHits));
        }


        /// <summary>
        /// A null or empty suffix returns the part unchanged; otherwise, with suffix "BR", "736172"
        /// becomes "736172_BR".
        /// </summary>
        private string GetId(string firstIDPart)
        {
            if (string.IsNullOrEmpty(m_achievementIDSuffix))
            {
                return firstIDPart;
            }

            return string.Format("{0}_{1}", firstIDPart, m_achievementIDSuffix);
        }

        #endregion
    }
}
