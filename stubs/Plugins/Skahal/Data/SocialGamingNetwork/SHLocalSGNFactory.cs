// Replacement for the maker's framework (written from its callers): local (this machine) and Game Center social gaming network factories.
using Skahal.SocialGamingNetwork;

namespace Skahal.SocialGamingNetwork.Local
{
	public class SHLocalSGNFactory : SHPrefsSGNFactoryBase
	{
		public SHLocalSGNFactory() : base("SGN_", string.Empty)
		{
		}
	}
}

// Game Center can't be reached here: a plain stand-in doing the same on this machine under its own keys.
public class SHGameCenterFactory : SHPrefsSGNFactoryBase
{
	public SHGameCenterFactory() : base("GC_", "Game Center: ")
	{
	}
}
