using UnityEngine;
using Skahal;

public class CombatStartedPlayerUpdateStrategy : IPlayerUpdateStrategy
{
		public CombatStartedPlayerUpdateStrategy ()
		{
		}

		public void Update (PlayerScript playersScript)
		{
				if (SHInput.GetMouseButton (0) && (playersScript.CanFire)) {
						playersScript.HighlightSquareAim ();
				}
		}
}
