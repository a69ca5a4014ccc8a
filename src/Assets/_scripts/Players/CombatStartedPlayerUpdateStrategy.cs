/*
 * While the primary mouse button is held and the player may fire, highlights the aimed square on
 * each update.
 */
using UnityEngine;
using Skahal;

public class CombatStartedPlayerUpdateStrategy : IPlayerUpdateStrategy
{
		public CombatStartedPlayerUpdateStrategy ()
		{
		}

		public void Update (PlayerScript playerScript)
		{
				if (SHInput.GetMouseButton (0) && (playerScript.CanFire)) {
						playerScript.HighlightSquareAim ();
				}
		}
}
