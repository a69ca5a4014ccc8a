/*
 * Gives Android empty best and good device lists, keeping the base's quality level read from
 * QualitySettings and its high-definition flag of true.
 */
using UnityEngine;

namespace iBattleships.Versioning.Android
{
    public class AndroidGameVersionQualityManager : GameVersionQualityManagerBase
    {
        public AndroidGameVersionQualityManager()
        {
            BestQualityDevices = new SHDeviceGeneration[0];
            GoodQualityDevices = new SHDeviceGeneration[0];
        }
    }
}
