/*
 * Holds the fields that NPCScript fills from shot messages and NPCHardAI reads each turn.
 */
using Skahal.Logging;

public class NPCInputInfo
{
		public bool HasHitShipInLastFire;
		public bool HasSankShipInLastFire;
		public SquareScript LastSquareFired;
		public SquareScript LastSquareFiredScript;
		public SquareScript LastSquareFiredWithShip;
		public SquareScript LastSquareFiredWithShipScript;
}
