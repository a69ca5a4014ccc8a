using System.Collections;
using UnityEngine;

/// <summary>
/// ForceField bonus. Prevents the built-in square from being hit for 3 times.
/// </summary>
[BonusFeatures(CombatMaxInstances=2)]
public class ForceFieldBonus : BonusBase
{
	/// <summary>
	/// Set only on the player's own turn. Update then waits for a touch that marks a square on the
	/// player's board.
	/// </summary>
	private bool m_executed;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ForceFieldBonus"/> class.
	/// </summary>
	public ForceFieldBonus() : base(Globalization.Texts.ForceFieldBonus) {}

	/// <summary>
	/// Executes the bonus.
	/// </summary>
	public override void Execute()
	{
		if (PlayerScript.Instance.IsMyTurn)
		{
			BonusBar.ShowInstructionMessage(Globalization.Texts.TouchToProtectSquareWithForceField);
			CameraScript.Instance.ShowPlayerBoard();
			m_executed = true;
			Messenger.Send("OnForceFieldExecuted");
		}
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if(m_executed && SHInput.GetMouseButton(0) && BoardScript.PlayerBoardScript.MarkSquare())
		{
			// Cleared before the coroutine starts, so holding the button in later frames cannot
			// raise a second field.
			m_executed = false;
			StartCoroutine(RaiseForceField(BoardScript.HighlightSquare));
		}
	}

	private IEnumerator RaiseForceField(SquareScript square) 
	{	
		BoardScript.PlayerBoardScript.UnmarkSquare();
		BonusBar.ShowInfoMessage(Globalization.Texts.ForceFieldActivated);

		Messenger.Send("OnForceFieldDeployed", CreateForceField(square));

		// The field is shown for 2 seconds, then the enemy board for 2 more, before the fire
		// prompt appears.
		yield return new WaitForSeconds(2);
		CameraScript.Instance.ShowEnemyBoard();
		yield return new WaitForSeconds(2);
		BonusBar.ShowInstructionMessage(Globalization.Texts.ChooseYourFirePosition);
	}

	/// <summary>
	/// Creates the force field around a square.
	/// </summary>
	/// <returns>The force field.</returns>
	/// <param name="square">Square.</param>
	public static GameObject CreateForceField(SquareScript square)
	{
		// BonusByDamageBase skips indestructible squares, so extra damage never lands here.
		square.Indestructible = true;
		var squarePosition= square.transform.position;
		var position = new Vector3(squarePosition.x, Config.SquareY, squarePosition.z);

		return GameObjectCenter.CreateForceField(position);
	}
}
