/*
 * Looks up layer numbers by name on first use; NameToLayer gives layer indices, not bit masks, and
 * -1 for unknown names.
 */
using UnityEngine;

public static class Layers {

	public static readonly int ShipsMask = LayerMask.NameToLayer ("Ships");
	public static readonly int WaterMask = LayerMask.NameToLayer ("Water");
	public static readonly int SquaresMask = LayerMask.NameToLayer ("Squares");
	public static readonly int FogMask = LayerMask.NameToLayer ("Fog");
}
