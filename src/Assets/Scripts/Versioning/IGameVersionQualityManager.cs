/*
 * Per-version quality settings: a quality index, a high-definition support flag, and device lists
 * for best and good quality.
 */
namespace iBattleships.Versioning
{
	public interface IGameVersionQualityManager
	{
		int QualityIndex { get; }

		bool SupportsHighDefinitionsFeatures { get; }

		SHDeviceGeneration[] BestQualityDevices { get; }
		SHDeviceGeneration[] GoodQualityDevices { get; }
	}
}
