// The prefabs and assets that Resources.Load names.
using UnityEngine;

public static class Prefabs
{
	public static void Register ()
	{
	}
}
