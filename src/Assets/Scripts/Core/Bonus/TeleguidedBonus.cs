using UnityEngine;

/// <summary>
/// Teleguided bonus. Fires in the square closest from a ship.
/// </summary>
[BonusFeatures(CombatMaxInstances=int.MaxValue)]
public class TeleguidedBonus : BonusBase 
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TeleguidedBonus"/> class.
	/// </summary>
	public TeleguidedBonus() : base(Globalization.Texts.TeleguidedBonus) {}

	/// <summary>
	/// Executes the bonus.
	/// </summary>
	public override void Execute()
	{
		if(!BonusHelper.CanExecuteInMultiplayerMode)
			return;

		var squareScript = GetNearestShipSquareToFire(BoardScript.CurrentNonTargetBoard, BoardScript.CurrentTargetBoardScript);
		PlayerScript.Instance.Fire(BoardScript.CurrentNonTargetBoard.transform.position, squareScript.transform.position);
	}

	/// <summary>
	/// Gets the nearest ship square to fire.
	/// </summary>
	/// <returns>The nearest ship square to fire.</returns>
	/// <param name="fromBoard">From board script.</param>
	/// <param name="targetBoardScript">Target board script.</param>
	public SquareScript GetNearestShipSquareToFire(GameObject fromBoard, BoardScript targetBoardScript)
	{
		var squareWhereShipIs = SquareScript.GetNearestFrom(fromBoard, targetBoardScript.GetSquaresNotFreeAndNotHit());
		return squareWhereShipIs.GetComponent<SquareScript>();
	}

}
