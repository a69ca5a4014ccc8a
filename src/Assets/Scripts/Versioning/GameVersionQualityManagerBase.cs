/*
 * Holds a version's quality settings. The constructor records Unity's current quality level and
 * turns high-definition features on; subclass constructors run afterwards and may overwrite both
 * and fill the device lists, which stay null otherwise. QualityIndex is only stored; nothing here
 * applies it.
 */
using UnityEngine;

namespace iBattleships.Versioning
{
	public class GameVersionQualityManagerBase : IGameVersionQualityManager
	{
		#region Constructors

		protected GameVersionQualityManagerBase()
		{
			QualityIndex = QualitySettings.GetQualityLevel();
            SupportsHighDefinitionsFeatures = true;
		}

		#endregion

        #region Properties

        public int QualityIndex
        {
            get;
			protected set;
        }

        public bool SupportsHighDefinitionsFeatures
        {
            get;
            protected set;
        }

		public SHDeviceGeneration[] BestQualityDevices
		{
			get;
			protected set;
		}

		public SHDeviceGeneration[] GoodQualityDevices
		{
			get;
			protected set;
		}
        #endregion
    }
}
