using Skahal.Logging;

namespace iBattleships.Versioning.Android
{
    public class AndroidGameVersionLinksManager : IGameVersionLinksManager
    {
	    /// <summary>
	    /// Initializes a new instance of the <see cref="iBattleships.Versioning.Android.AndroidGameVersionLinksManager"/> class.
	    /// </summary>
        public AndroidGameVersionLinksManager()
        {
        }

        /// <summary>
        /// Fixed Google Play store page; every instance returns the same value, and nothing here
        /// changes it.
        /// </summary>
        public string ReviewLink
        {
            get
            {
                return "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID";
            }
        }
    }
}
