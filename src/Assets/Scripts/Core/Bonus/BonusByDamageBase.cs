using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base class of the bonus that increases damage if fired on the ship which has already been hit in the current round.
/// </summary>
public abstract class BonusByDamageBase : BonusBase
{
	/// <summary>
	/// Armed by Execute and consumed by the next call to OnSquareHit, so the extra damage applies
	/// to one shot only.
	/// </summary>
	private bool m_bonusUsed = false;
	private int m_damages;

	/// <summary>
	/// Initializes a new instance of the <see cref="BonusByDamageBase"/> class.
	/// </summary>
	/// <param name='name'>Name.</param>
	/// <param name='damages'>Damages.</param>
	public BonusByDamageBase(string name, int damages)
		: base(name)
	{
		m_damages = damages;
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

	private void OnSquareHit(SquareScript square)
	{
		if(m_bonusUsed)
		{
			// Cleared before checking for a hit ship, so the bonus is spent even when no ship has
			// been hit this turn.
			m_bonusUsed = false;

			// Se algum navio já foi acertado
			if (ShipScript.HasAnyShipHitInThisTurn)
			{
				// Obtém a lista de quadrados do último navio acertado na turna
				IList<SquareScript> shipSquares = BoardScript.CurrentTargetBoardScript.GetShipSquares(ShipScript.LastShipHitInThisTurn);
				List<SquareScript> squaresHittable = new List<SquareScript>();

				// Apenas adiciona os quadrados ainda não acertados que pertencem ao mesmo navio
				foreach(SquareScript s in shipSquares)
				{
					if(
						!s.IsHit && 	// Somente na porção do navio que ainda não foi afundada
						s.Ship != null && s.Ship.GetInstanceID() == ShipScript.LastShipHitInThisTurn.GetInstanceID() && // Somente no mesmo navio da última batida
						!s.Indestructible // Apenas em quadrados destrutíveis
					)
					{
						squaresHittable.Add(s);
					}
				}
				
				// m_damages caps the extra squares. A value of 1 with 3 hittable squares hits one,
				// and int.MaxValue hits every remaining square.
				int count = m_damages > squaresHittable.Count ? squaresHittable.Count : m_damages;
				for(var i = 0; i < count; i++)
				{
					// Squares are taken nearest first, and removing each pick keeps it from being
					// chosen twice.
					var nearestSquare = SquareScript.GetNearestFrom(square.gameObject, squaresHittable);
					squaresHittable.Remove(nearestSquare);
					
					ShipScript.LastShipHitInThisTurn.SendMessage("Hit", nearestSquare.transform.position);
					nearestSquare.SendMessage("MarkAsHit");
				}
			}
		}
	}
	
}
