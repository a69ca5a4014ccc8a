using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MultiFire bonus. Fire in two squares randomly. 
/// </summary>
[BonusFeatures(CombatMaxInstances=int.MaxValue)]
public class MultiFireBonus : BonusBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="MultiFireBonus"/> class.
	/// </summary>
	public MultiFireBonus() : base(Globalization.Texts.MultiFireBonus) {}

	/// <summary>
	/// Executes the bonus.
	/// </summary>
	public override void Execute()
	{
		if(!BonusHelper.CanExecuteInMultiplayerMode)
			return;

		Fire();
	}
	
	private void Fire()
	{
		IList<SquareScript> squaresNotHit = BoardScript.CurrentTargetBoardScript.GetSquaresNotHit();

		int index = UnityEngine.Random.Range(0, squaresNotHit.Count);
		var firstSquare = squaresNotHit[index].transform.position;
		squaresNotHit.RemoveAt(index);

		index = UnityEngine.Random.Range(0, squaresNotHit.Count);
		var secondSquare = squaresNotHit[index].transform.position;

		Fire(firstSquare, secondSquare);

		Messenger.Send("OnMultifireFired", Vector3Helper.Serialize(firstSquare, secondSquare));
	}

	/// <summary>
	/// Fire on both squares.
	/// </summary>
	/// <param name="firstSquare">First square.</param>
	/// <param name="secondSquare">Second square.</param>
	public static void Fire(Vector3 firstSquare, Vector3 secondSquare)
	{
		SH.StartCoroutine(DelayFire(firstSquare, secondSquare));
	}
	
	private static IEnumerator DelayFire(Vector3 firstSquare, Vector3 secondSquare)
	{
		// Disable to do not propagate messages to MessagesReceiverScript,
		// because multifire is a PlayerScript feature and the propagation
		// causes the execution of the OnEnemyMissileFired twice.
		MessagesReceiverScript.Instance.AllowSendOnEnemyMissileFired = false;
		try
		{
			PlayerScript.Instance.Fire(BoardScript.CurrentNonTargetBoard.transform.position, firstSquare);
			yield return new WaitForSeconds(0.1f);
			PlayerScript.Instance.Fire(BoardScript.CurrentNonTargetBoard.transform.position, secondSquare);
			yield return new WaitForSeconds(0.1f);
		}
		finally
		{
			MessagesReceiverScript.Instance.AllowSendOnEnemyMissileFired = true;
		}
	}
}
