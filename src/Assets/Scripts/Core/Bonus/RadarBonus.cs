/*
 * Counts the not-yet-sunk ships around a square the player aims at, shows the count, then animates
 * the surrounding squares. Execute registers ShowShipsAroundCount as the next aim handler. That
 * handler stores the surrounding squares in m_squaresAround, and HighlightSquaresAround walks
 * them. Each square is lifted, dropped back by an iTween callback chain, and finally given its
 * normal material.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Radar bonus. Say how many enemy ships are around in the current turn.
/// </summary>
[BonusFeatures(CombatMaxInstances=int.MaxValue)]
[RequireComponent(typeof(AudioSource))]
public class RadarBonus : BonusBase
{
	/// <summary>
	/// Loaded once for the class and compared by instance ID to tell whether a square still shows
	/// the highlight.
	/// </summary>
	private static Material s_highlightSquareMaterial = (Material)Resources.Load("RadarHighlightSquareMaterial");
	private IList<SquareScript> m_squaresAround;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="RadarBonus"/> class.
	/// </summary>
	public RadarBonus() : base(Globalization.Texts.RadarBonus) {}
	
	/// <summary>
	/// Executes the bonus.
	/// </summary>
	public override void Execute()
	{
		if (PlayerScript.Instance.IsMyTurn)
		{
			PlayerScript.Instance.SetNextAimHandler(ShowShipsAroundCount);
			BonusBar.ShowInstructionMessage(Globalization.Texts.TouchToCountAroundShips);
		}
		
	}

	private IEnumerator ShowShipsAroundCount(SquareScript centerSquare)
	{
		// Defer call to do not conflict with some bugs where ships remove broken parts.
		yield return new WaitForFixedUpdate();

		var shipsAroundCount = CountShipsAround(centerSquare);
		BonusBar.ShowInfoMessage(StringHelper.FormatSingularOrPlural(shipsAroundCount, Globalization.Texts.CountShip, Globalization.Texts.CountShips, shipsAroundCount));
		// The squares are read from the enemy board, while the count comes from whichever board
		// CountShipsAround picks.
		m_squaresAround = BoardScript.EnemyBoardScript.GetSquaresAround(centerSquare);

		StartCoroutine(HighlightSquaresAround());
		BoardScript.PlayerBoardScript.UnmarkSquare();
	}
	
	/// <summary>
	/// Counts the ships around.
	/// </summary>
	/// <returns>The ships around.</returns>
	/// <param name="centerSquare">Center square.</param>
	public int CountShipsAround(SquareScript centerSquare)
	{
		// On the local player's turn the enemy board is searched; otherwise the player's own board
		// is.
		if (PlayerScript.Instance.IsMyTurn)
		{
			return BoardScript.EnemyBoardScript.GetShipsNotSankAround (centerSquare).Count;
		}

		return BoardScript.PlayerBoardScript.GetShipsNotSankAround (centerSquare).Count;
	}

	private IEnumerator HighlightSquaresAround()
	{
		audio.PlayOneShot(SoundsHelper.RadarSound);
		foreach(var s in m_squaresAround)
		{
			s.renderer.sharedMaterial = s_highlightSquareMaterial;
			var position = s.transform.position;

			position = new Vector3(position.x, Config.SquareY + 4, position.z);
			// Each square rises to SquareY + 4 over 0.7 seconds, and on completion this object's
			// OnHighlightSquareAroundComplete receives the square; the 0.01 second wait staggers
			// the squares.
			iTweenHelper.MoveTo(s.gameObject, "position", position, "time", 0.7f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnHighlightSquareAroundComplete", "oncompletetarget", gameObject, "oncompleteparams", s.gameObject);
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	private void OnHighlightSquareAroundComplete(GameObject square)
	{
		var position = square.transform.position;
		position = new Vector3(position.x, Config.SquareY, position.z);
		iTweenHelper.MoveTo(square, "position", position, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "ChangeToSquareMaterial", "oncompletetarget", gameObject, "oncompleteparams", square);
	}
	
	private void ChangeToSquareMaterial(GameObject square)
	{
		// Restores the square material only if the highlight is still set, so a material applied
		// by something else during the animation is kept.
		if (square.renderer.sharedMaterial.GetInstanceID() == s_highlightSquareMaterial.GetInstanceID())
		{
			square.renderer.sharedMaterial = SquareScript.SquareMaterial;
		}
	}
}
