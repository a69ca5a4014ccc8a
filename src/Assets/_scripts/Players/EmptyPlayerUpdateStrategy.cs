/*
 * Makes an update strategy that leaves the player untouched.
 */
using UnityEngine;

public class EmptyPlayerUpdateStrategy : IPlayerUpdateStrategy
{
		public EmptyPlayerUpdateStrategy ()
		{}
		
		public void Update (PlayerScript playerScript)
		{

		}
}
