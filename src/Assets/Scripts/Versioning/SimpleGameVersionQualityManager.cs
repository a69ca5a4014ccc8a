/*
 * Quality manager set up from constructor arguments. The arrays are stored by reference, as given,
 * and QualityIndex keeps the base's reading of Unity's current quality level.
 */
namespace iBattleships.Versioning
{
	public class SimpleGameVersionQualityManager : GameVersionQualityManagerBase
	{
        #region Constructors

        public SimpleGameVersionQualityManager(bool supportsHighDefinitionFeatures, SHDeviceGeneration[] bestQualityDevices, SHDeviceGeneration[] goodQualityDevices)
        {
            SupportsHighDefinitionsFeatures = supportsHighDefinitionFeatures;
            BestQualityDevices = bestQualityDevices;
            GoodQualityDevices = goodQualityDevices;
        }
        #endregion
	}
}
