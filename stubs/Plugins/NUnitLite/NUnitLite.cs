// Stand-in for NUnitLite (the in-engine test runner the game's tests import; nothing in it is used).
namespace NUnitLite
{
	// A namespace reaches other assemblies only through a type declared in it.
	internal static class Holder
	{
	}
}
