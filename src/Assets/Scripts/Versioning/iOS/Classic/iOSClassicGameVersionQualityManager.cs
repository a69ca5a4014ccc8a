/*
 * Classic iOS quality: empty device lists, high definition off, and QualityIndex forced to 0 in
 * place of the base's QualitySettings reading.
 */
using UnityEngine;

namespace iBattleships.Versioning.iOS.Classic
{
	public class iOSClassicGameVersionQualityManager : GameVersionQualityManagerBase
	{
		#region Constructors

		public iOSClassicGameVersionQualityManager()
		{
			BestQualityDevices = new SHDeviceGeneration[] { };
			GoodQualityDevices = new SHDeviceGeneration[] { };
		    SupportsHighDefinitionsFeatures = false;
		    QualityIndex = 0;
		}

		#endregion
	}
}
