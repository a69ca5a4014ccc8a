/*
 * Places a two-square ghost ship on a board when the bonus runs. On the local player's turn it
 * goes on the player's board and rises into place with camera moves and a sound. Otherwise it goes
 * on the enemy board and is set straight to its final height. DeployGhostShip does the placing for
 * both paths; when no position is given it sinks the ship 10 units so GetGhostShipFinalY can raise
 * it back.
 */
using System.Collections;
using Skahal.Logging;
using UnityEngine;

/// <summary>
/// GhostShip bonus. Adds a 2 squares sized ship with a customized behaviour.
/// </summary>
[BonusFeatures(CombatMaxInstances=2)]
[RequireComponent(typeof(AudioSource))]
public class GhostShipBonus : BonusBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="GhostShipBonus"/> class.
	/// </summary>
	public GhostShipBonus() : base(Globalization.Texts.GhostShipBonus) {}
	
	/// <summary>
	/// Executes the bonus.
	/// </summary>
	public override void Execute()
	{
		// In multiplayer, nothing happens when it is not this player's turn.
		if(!BonusHelper.CanExecuteInMultiplayerMode)
			return;
		
		if(PlayerScript.Instance.IsMyTurn)
		{
			if(Validate(BoardScript.PlayerBoardScript))
				StartCoroutine(ExecuteForPlayer());
		}
		else
		{
			if(Validate(BoardScript.EnemyBoardScript))
			{
				var ghostShip = DeployGhostShip(BoardScript.EnemyBoardScript);

				TransformHelper.SetPositionY(ghostShip.transform, GetGhostShipFinalY(ghostShip));
			}
		}
	}

	private bool Validate (BoardScript boardScript)
	{
		// The two-square ship needs two contiguous free squares; without them a message is shown
		// and nothing is deployed.
		if (boardScript.HasContiguousFreeSquares(2))
			return true;

		BonusBar.ShowInstructionMessage(Globalization.Texts.NoFreeSquaresToDeployGhostShip);
		return false;
	}

	/// <summary>
	/// Deploys the ghost ship.
	/// </summary>
	/// <returns>The ghost ship.</returns>
	/// <param name="boardScript">Board script.</param>
	public static GameObject DeployGhostShip (BoardScript boardScript) 
	{
		return DeployGhostShip (boardScript, null, null);
	}
	
	/// <summary>
	/// Deploys the ghost ship.
	/// </summary>
	/// <returns>The ghost ship.</returns>
	/// <param name="boardScript">Board script.</param>
	/// <param name="position">Position.</param>
	/// <param name="rotation">Rotation.</param>
	public static GameObject DeployGhostShip (BoardScript boardScript, Vector3? position, Quaternion? rotation) 
	{
		// Deploys exactly one ghost ship and keeps the first entry of the returned list.
		var ghostShip = boardScript.DeployShips(ShipModel.GhostShip, 1)[0];

		// A given position skips the OnGhostShipDeployed message, so only fresh placements send
		// it.
		if (position != null)
			ghostShip.transform.position = position.Value;
		else
			Messenger.Send("OnGhostShipDeployed", ghostShip);

		if (rotation != null)
		{
			ghostShip.transform.rotation = rotation.Value;
			SHLog.Debug("DeployGhostShip: rotation configurado para: " + QuaternionHelper.Serialize(rotation.Value));
		}
		
		// Locks the squares under the ships, then takes the BonusCatcherScript off each square the
		// ghost ship covers.
		boardScript.LockSquaresBelowShips(true);
		var ghostShipSquares = boardScript.GetShipSquares(ghostShip);
		foreach (var square in ghostShipSquares)
		{
			SHLog.Debug("DeployGhostShip: removendo BonusCatcherScript do quadrado.");
			Destroy(square.GetComponent<BonusCatcherScript>());
		}
			
		if (position == null)
		{
			var pos = ghostShip.transform.position;
			
			// Lowers the ship 10 units below where it was placed, and the later 11 unit rise
			// leaves it 1 above that point: placed at y 0, lowered to -10, raised to 1.
			pos.y -= 10f;
			ghostShip.transform.position = pos;
		}

		return ghostShip;
	}

	private IEnumerator ExecuteForPlayer()
	{	
		var ghostShip = DeployGhostShip(BoardScript.PlayerBoardScript);
		CameraScript.Instance.ShowPlayerBoard();
		yield return new WaitForSeconds(3);
		
		CameraScript.Instance.ShowHitShip(ghostShip);
		audio.PlayOneShot(SoundsHelper.GhostShipSound);
		yield return new WaitForSeconds(1);
		
		iTweenHelper.MoveTo(ghostShip, "y", GetGhostShipFinalY(ghostShip), "easetype", iTween.EaseType.linear, "time", 2f);
		
		yield return new WaitForSeconds(4);
		CameraScript.Instance.ShowPlayerBoard();
		yield return new WaitForSeconds(2);
		CameraScript.Instance.ShowEnemyBoard();
		BonusBar.ShowInstructionMessage(Globalization.Texts.ChooseYourFirePosition);
	}

	// Y = PositionY + 6(SeaBoxSize) + 5(ShipBoxHeight)
	private float GetGhostShipFinalY(GameObject ghostShip)
	{
		return ghostShip.transform.position.y + 11f;
	}
}
