/*
 * Sets the Mac version's connection options: LAN and global server on, Bluetooth and Game Center
 * off, with both factory methods left returning null.
 */
namespace iBattleships.Versioning.MacOSX
{
    public class MacOSXGameVersionCommunicationManager : GameVersionCommunicationManagerBase
    {
        #region Constructors

        public MacOSXGameVersionCommunicationManager()
        {
            SupportsBluetooth = false;
            SupportsGameCenter = false;
            SupportsGlobalServer = true;
            SupportsLan = true;
        }

        #endregion
    }
}
