using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Base class of the bonus that allows to fire into multiple squares.
/// </summary>
public abstract class BonusByFireBase : BonusBase
{
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="BonusByFireBase"/> is used.
	/// </summary>
	/// <value><c>true</c> if used; otherwise, <c>false</c>.</value>
	protected bool BonusUsed { get; private set; }

	private bool m_bonusUsed = false;

	/// <summary>
	/// Initializes a new instance of the <see cref="BonusByFireBase"/> class.
	/// </summary>
	/// <param name='name'>Name.</param>
	protected BonusByFireBase(string name) : base(name)
	{
		
	}
	
	/// <summary>
	/// Executes the bonus.
	/// </summary>
	public override void Execute()
	{
		if (PlayerScript.Instance.IsMyTurn)
		{
			BonusBar.ShowInstructionMessage(Globalization.Texts.ChooseYourFirePosition);
		}
		m_bonusUsed = true;
	}
	
	private void OnMissileFired(OnMissileFiredMessageArgs args)
	{
		if(m_bonusUsed)
		{
			m_bonusUsed = false;
			StartCoroutine(FireBonusMissiles(args.Target));
		}
	}

	private IEnumerator FireBonusMissiles(Vector3 firstSquarePosition)
	{
		MessagesReceiverScript.Instance.AllowSendOnEnemyMissileFired = false;
		try
		{
			// Get the hit square
			SquareScript hitSquare = BoardScript.CurrentTargetBoardScript.GetSquareAt(firstSquarePosition + new Vector3(0, 1, 0));
				
			IList<SquareScript> squaresNotHit = GetSquaresToFire(hitSquare);
			Vector3 from = BoardScript.CurrentNonTargetBoard.transform.position;
			for(int i = 0; i < squaresNotHit.Count; i++)
			{
				PlayerScript.Instance.Fire(from, squaresNotHit[i].transform.position, false);
				yield return new WaitForSeconds(0.1f);
			}
		}
		finally
		{
			MessagesReceiverScript.Instance.AllowSendOnEnemyMissileFired = true;
		}
	}

	/// <summary>
	/// Gets the squares to fire.
	/// </summary>
	/// <returns>The squares to fire.</returns>
	/// <param name="hitSquare">Hit square.</param>
	protected abstract IList<SquareScript> GetSquaresToFire(SquareScript hitSquare);

}
