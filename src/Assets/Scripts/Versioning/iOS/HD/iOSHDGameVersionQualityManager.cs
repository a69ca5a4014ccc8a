/*
 * Chooses HD iOS quality by device. iPhone4S and iPad2Gen get index 5 and are listed as best
 * devices; every other device gets 0. iPhone3GS and iPodTouch3Gen are listed as good, though their
 * index is still 0.
 */
using UnityEngine;

namespace iBattleships.Versioning.iOS.HD
{
	public class iOSHDGameVersionQualityManager : GameVersionQualityManagerBase
	{
		#region Constructors

		public iOSHDGameVersionQualityManager()
		{
            if (SHDevice.Generation == SHDeviceGeneration.iPhone4S || SHDevice.Generation == SHDeviceGeneration.iPad2Gen)
            {
                QualityIndex = 5;
            }
            else
            {
                QualityIndex = 0;
            }

            SupportsHighDefinitionsFeatures = true;
			BestQualityDevices = new SHDeviceGeneration[] { SHDeviceGeneration.iPhone4S, SHDeviceGeneration.iPad2Gen };
			GoodQualityDevices = new SHDeviceGeneration[] { SHDeviceGeneration.iPhone3GS, SHDeviceGeneration.iPodTouch3Gen };
		}

		#endregion
	}
}
