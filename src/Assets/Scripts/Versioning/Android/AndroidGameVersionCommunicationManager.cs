/*
 * Sets the Android version's connection options: LAN and global server on, Bluetooth and Game
 * Center off, with both factory methods left returning the base class's null.
 */
namespace iBattleships.Versioning.Android
{
    public class AndroidGameVersionCommunicationManager : GameVersionCommunicationManagerBase
    {
        #region Constructors

        public AndroidGameVersionCommunicationManager()
        {
            SupportsBluetooth = false;
            SupportsGameCenter = false;
            SupportsLan = true;
            SupportsGlobalServer = true;
        }

        #endregion
    }
}
